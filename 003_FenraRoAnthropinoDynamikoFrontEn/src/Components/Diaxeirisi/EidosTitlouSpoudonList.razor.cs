/*
 * Builds an admin page where signed-in users list, filter and edit EidosTitlouSpoudonDto records
 * in a Telerik grid with inline editing. The grid pulls its rows through the inherited ReadItems
 * handler, and this class supplies LoadSubset, which fetches the current page into Subset from
 * EidosTitlouSpoudonHttpService. Create, update and delete commands from the grid each call the
 * HTTP service, then clear the cached EidiTitlouSpoudon pairs in PairsHttpService, then reload the
 * grid, in that order. The markup is built by hand in BuildRenderTree, with helper methods for the
 * columns, the row command buttons and the toolbar.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.FontIcons;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi
{
    /// <summary>
    /// The page is reachable at /Diaxeirisi/EidosTitlouSpoudon only by authorized users, and
    /// LayoutChooser supplies the surrounding layout instead of a fixed layout type.
    /// </summary>
    [Authorize]
    [Layout(typeof(LayoutChooser))]
    [Route("/Diaxeirisi/EidosTitlouSpoudon")]
    public class EidosTitlouSpoudonList : BaseList<EidosTitlouSpoudonDto>
    {
        [Inject] public EidosTitlouSpoudonHttpService EidosTitlouSpoudonHttpService { get; set; }
        [Inject] public PairsProsopikoHttpService PairsHttpService { get; set; }
        /// <summary>
        /// Holds the key and description pairs that feed the combo box in the EpipedoSpoudon
        /// editor; the combo uses Key as the value and Value as the text shown.
        /// </summary>
        public List<Pair<int, string>> EpipedoSpoudon { get; set; }

        protected override void OnInitialized()
        {
            // Filled once per component instance, before the first render, so the editor template
            // always has a list to bind to.
            EpipedoSpoudon = EnumHelper.GetDescriptionsList<EpipedoSpoudon>();
        }

        public override async Task LoadSubset()
        {
            // Overrides the base list's fetch step: SubsetRequest carries the inherited paging,
            // sorting and filter state, and the result replaces Subset entirely.
            Subset = await EidosTitlouSpoudonHttpService.GetFullSubset(SubsetRequest);
        }

        /// <summary>
        /// Each of the three grid handlers casts args.Item to the DTO, awaits the service call, and
        /// only then clears the pairs cache and reloads. If the call throws, the cache clear and
        /// the reload are skipped.
        /// </summary>
        public async Task OnUpdateItem(GridCommandEventArgs args)
        {
            EidosTitlouSpoudonDto model = (EidosTitlouSpoudonDto)args.Item;
            await EidosTitlouSpoudonHttpService.Update(model);
            // Dropping the cached pairs after a successful change means later lookups of
            // EidiTitlouSpoudon through PairsHttpService are fetched again rather than served from
            // the cache.
            PairsHttpService.ClearCachedEidiTitlouSpoudon();
            ReloadGridData();
        }

        public async Task OnDeleteItem(GridCommandEventArgs args)
        {
            EidosTitlouSpoudonDto model = (EidosTitlouSpoudonDto)args.Item;
            // Delete sends only the Id, so the other edited fields of the row play no part.
            await EidosTitlouSpoudonHttpService.Delete(model.Id);
            PairsHttpService.ClearCachedEidiTitlouSpoudon();
            ReloadGridData();
        }

        public async Task OnCreateItem(GridCommandEventArgs args)
        {
            EidosTitlouSpoudonDto model = (EidosTitlouSpoudonDto)args.Item;
            await EidosTitlouSpoudonHttpService.Create(model);
            PairsHttpService.ClearCachedEidiTitlouSpoudon();
            ReloadGridData();
        }

        /// <summary>
        /// The sequence numbers are fixed literals that Blazor's diff uses to match elements
        /// between renders, so they must stay constant for each source position and not be
        /// computed. Each RenderFragment has its own builder, so numbers there do not clash with
        /// this method's numbers.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddMarkupContent(2, "Είδη Τίτλων Σπουδών")));
            builder.CloseComponent();

            builder.OpenElement(4, "section");

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "card mt-0 mb-0");
            builder.AddMarkupContent(7, "<div class=\"card-header text-light gradient-header d-flex py-1\"><h4 class=\"card-title mr-auto my-auto\"><i class=\"fas fa-filter mr-1\"></i>ΦΙΛΤΡΑ</h4></div>");
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "form-group d-flex flex-wrap");
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "m-1");
            builder.AddMarkupContent(12, "<h6 class=\"mt-1\">Περιγραφή</h6>");
            builder.OpenElement(13, "input");
            builder.AddAttribute(14, "class", "form-control mt-1");
            // The filter fires on the DOM change event, when the input loses focus or Enter is
            // pressed, not on every keystroke. A null value passes on as a null filter value, and
            // "Perigrafi" must match the DTO property name, as it does in the grid column's Field.
            builder.AddAttribute(15, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
                e => OnFilterChanged(new PropertyFilter("Perigrafi", e.Value?.ToString()))));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "card");
            builder.AddMarkupContent(19, "<div class=\"card-header gradient-header py-1 d-flex flex-row\"><h4 class=\"card-title py-1 my-auto mr-auto\"><i class=\"fas fa-university mr-1\"></i>Είδη Τίτλων Σπουδών</h4></div>");
            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "card-body");

            // The grid's built-in loader is turned off just below, so this EgLoader, driven by the
            // inherited IsLoading flag, is the only loading indicator.
            builder.OpenComponent<EgLoader>(22);
            builder.AddAttribute(23, "IsLoading", IsLoading);
            builder.CloseComponent();

            builder.OpenComponent<TelerikGrid<EidosTitlouSpoudonDto>>(25);
            builder.AddAttribute(26, "EnableLoaderContainer", false);
            builder.AddAttribute(27, "Pageable", true);
            builder.AddAttribute(28, "Sortable", true);
            builder.AddAttribute(29, "Resizable", true);
            builder.AddAttribute(30, "PageSize", SelectedPageSize);
            // No Data parameter is set, so every page, sort and refresh request goes through
            // ReadItems.
            builder.AddAttribute(31, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
            builder.AddAttribute(32, "EditMode", GridEditMode.Inline);
            builder.AddAttribute(33, "OnUpdate", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnUpdateItem));
            builder.AddAttribute(34, "OnDelete", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnDeleteItem));
            builder.AddAttribute(35, "OnCreate", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnCreateItem));
            builder.AddAttribute(36, "GridColumns", (RenderFragment)BuildGridColumns);
            builder.AddAttribute(107, "GridToolBarTemplate", (RenderFragment)BuildToolBar);
            // Runs on each render and stores the live grid instance in the inherited Grid
            // property.
            builder.AddComponentReferenceCapture(113, value => Grid = (TelerikGrid<EidosTitlouSpoudonDto>)value);
            builder.CloseComponent();

            // Sits below the grid. A choice from AvailablePageSizes is passed to PageSizeChanged,
            // while the grid reads its page size from SelectedPageSize.
            builder.OpenComponent<EgMultiToggleButton>(115);
            builder.AddAttribute(116, "Data", AvailablePageSizes);
            builder.AddAttribute(117, "Label", "ΑΝΑ ΣΕΛΙΔΑ");
            builder.AddAttribute(118, "SelectionChanged", EventCallback.Factory.Create<EgMultiToggleButtonEventArgs>(this,
                ps => PageSizeChanged(ps)));
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        private void BuildGridColumns(RenderTreeBuilder columns)
        {
            columns.OpenComponent<GridColumn>(37);
            columns.AddAttribute(38, "Title", "Περιγραφή");
            columns.AddAttribute(39, "Field", "Perigrafi");
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(41);
            columns.AddAttribute(42, "Title", "Επίπεδο Σπουδών");
            columns.AddAttribute(43, "Field", "EpipedoSpoudon");
            // The grid hands each row to the template as object. The as-cast assumes an
            // EidosTitlouSpoudonDto, and the enum value is shown through its description instead
            // of its raw name.
            columns.AddAttribute(44, "Template", (RenderFragment<object>)(context => cell =>
            {
                EidosTitlouSpoudonDto dto = context as EidosTitlouSpoudonDto;
                cell.AddContent(45, EnumHelper.GetDescription(dto.EpipedoSpoudon));
            }));
            columns.AddAttribute(46, "EditorTemplate", (RenderFragment<object>)(context => editor =>
            {
                EidosTitlouSpoudonDto item = context as EidosTitlouSpoudonDto;
                // The combo is typed on the EpipedoSpoudon enum, while its Data is the pairs list
                // with int keys. ClearButton is off so that a value always stays chosen, and
                // Filterable with Contains matches typed text anywhere in the description.
                editor.OpenComponent<TelerikComboBox<Pair<int, string>, EpipedoSpoudon>>(47);
                editor.AddAttribute(48, "Class", "w-100");
                editor.AddAttribute(49, "FilterOperator", StringFilterOperator.Contains);
                editor.AddAttribute(50, "Filterable", true);
                editor.AddAttribute(51, "Data", EpipedoSpoudon);
                editor.AddAttribute(52, "ValueField", "Key");
                editor.AddAttribute(53, "TextField", "Value");
                editor.AddAttribute(54, "ClearButton", false);
                editor.AddAttribute(55, "Value", item.EpipedoSpoudon);
                editor.AddAttribute(56, "ValueChanged", EventCallback.Factory.Create<EpipedoSpoudon>(this,
                    (EpipedoSpoudon value) => item.EpipedoSpoudon = value));
                // Value plus ValueChanged stand in for @bind-Value, so ValueExpression has to be
                // given by hand to name the bound property.
                editor.AddAttribute(57, "ValueExpression", (Expression<Func<EpipedoSpoudon>>)(() => item.EpipedoSpoudon));
                editor.CloseComponent();
            }));
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(59);
            columns.AddAttribute(60, "Title", "Ενιαίος & Αδιάσπαστος");
            columns.AddAttribute(61, "Field", "EinaiEniaiosKaiAdiaspastos");
            // This column and the next three render each boolean flag as a fixed Greek yes or no
            // label instead of true or false. Sorting still uses the Field property.
            columns.AddAttribute(62, "Template", (RenderFragment<object>)(context => cell =>
            {
                EidosTitlouSpoudonDto dto = context as EidosTitlouSpoudonDto;
                cell.AddContent(63, dto.EinaiEniaiosKaiAdiaspastos ? "Ναι" : "Όχι");
            }));
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(65);
            columns.AddAttribute(66, "Title", "Μετράει στο Μισθολόγιο του 4354");
            columns.AddAttribute(67, "Field", "MetraeiStoMisthologioTou4354");
            columns.AddAttribute(68, "Template", (RenderFragment<object>)(context => cell =>
            {
                EidosTitlouSpoudonDto dto = context as EidosTitlouSpoudonDto;
                cell.AddContent(69, dto.MetraeiStoMisthologioTou4354 ? "Ναι" : "Όχι");
            }));
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(71);
            columns.AddAttribute(72, "Title", "Μετράει στο Βαθμολόγιο/Μισθολόγιο του 4024");
            columns.AddAttribute(73, "Field", "MetraeiStoVathmologioMisthologioTou4024");
            columns.AddAttribute(74, "Template", (RenderFragment<object>)(context => cell =>
            {
                EidosTitlouSpoudonDto dto = context as EidosTitlouSpoudonDto;
                cell.AddContent(75, dto.MetraeiStoVathmologioMisthologioTou4024 ? "Ναι" : "Όχι");
            }));
            columns.CloseComponent();

            columns.OpenComponent<GridColumn>(77);
            columns.AddAttribute(78, "Title", "Μετράει στο Βαθμολόγιο/Μισθολόγιο του Πριν Ενιαίου");
            columns.AddAttribute(79, "Field", "MetraeiStoVathmologioMisthologioTouPrinEniaiou");
            columns.AddAttribute(80, "Template", (RenderFragment<object>)(context => cell =>
            {
                EidosTitlouSpoudonDto dto = context as EidosTitlouSpoudonDto;
                cell.AddContent(81, dto.MetraeiStoVathmologioMisthologioTouPrinEniaiou ? "Ναι" : "Όχι");
            }));
            columns.CloseComponent();

            columns.OpenComponent<GridCommandColumn>(83);
            columns.AddAttribute(84, "Width", "100px");
            // The command column ignores the row context and renders the same button set for every
            // row.
            columns.AddAttribute(85, "ChildContent", (RenderFragment<object>)(context => BuildCommandButtons));
            columns.CloseComponent();
        }

        private void BuildCommandButtons(RenderTreeBuilder buttons)
        {
            // ShowInEdit true makes Save and Cancel appear only on the row being edited, while
            // Edit and Delete, without it, appear only outside edit mode. Save raises OnUpdate for
            // an existing row and OnCreate for a row added from the toolbar.
            buttons.OpenComponent<GridCommandButton>(86);
            buttons.AddAttribute(87, "Command", "Save");
            buttons.AddAttribute(88, "Icon", FontIcon.Save);
            buttons.AddAttribute(89, "ShowInEdit", true);
            buttons.AddAttribute(90, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(91, "Ενημέρωση")));
            buttons.CloseComponent();

            buttons.OpenComponent<GridCommandButton>(93);
            buttons.AddAttribute(94, "Command", "Edit");
            buttons.AddAttribute(95, "Icon", FontIcon.Pencil);
            buttons.CloseComponent();

            buttons.OpenComponent<GridCommandButton>(97);
            buttons.AddAttribute(98, "Command", "Delete");
            buttons.AddAttribute(99, "Icon", FontIcon.Trash);
            buttons.CloseComponent();

            buttons.OpenComponent<GridCommandButton>(101);
            buttons.AddAttribute(102, "Command", "Cancel");
            buttons.AddAttribute(103, "Icon", FontIcon.Cancel);
            buttons.AddAttribute(104, "ShowInEdit", true);
            buttons.AddAttribute(105, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(106, "Ακύρωση")));
            buttons.CloseComponent();
        }

        private void BuildToolBar(RenderTreeBuilder toolBar)
        {
            // The Add command opens a new blank row in inline edit mode. Nothing is sent to the
            // service until that row's Save raises OnCreate.
            toolBar.OpenComponent<GridCommandButton>(108);
            toolBar.AddAttribute(109, "Command", "Add");
            toolBar.AddAttribute(110, "Icon", FontIcon.Plus);
            toolBar.AddAttribute(111, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(112, "Δημιουργία")));
            toolBar.CloseComponent();
        }
    }
}

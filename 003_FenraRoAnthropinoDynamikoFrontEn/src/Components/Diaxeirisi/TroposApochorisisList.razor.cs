/*
 * Serves an authorized grid page of leaving methods (TroposApochorisisDto) with a filter card and
 * inline create, edit and delete. On initialization it loads the type options from
 * PairsHttpService, and LoadSubset fills Subset from TroposApochorisisHttpService using the
 * current SubsetRequest. The grid pulls its rows through the inherited ReadItems, and the filter
 * inputs report changes through the inherited OnFilterChanged. Each grid write goes through the
 * same sequence: call the HTTP service, clear the pairs service's cached tropoi apochorisis, then
 * call ReloadGridData. The markup is built by hand in BuildRenderTree, with the column and toolbar
 * fragments split into separate methods.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.FontIcons;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.DataModel;
using System.Linq.Expressions;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi
{
    /// <summary>
    /// Only authenticated users reach this route, and LayoutChooser supplies the surrounding
    /// layout.
    /// </summary>
    [Authorize]
    [Layout(typeof(LayoutChooser))]
    [Route("/Diaxeirisi/TroposApochorisis")]
    public class TroposApochorisisList : BaseList<TroposApochorisisDto>
    {
        [Inject]
        public TroposApochorisisHttpService TroposApochorisisHttpService { get; set; }

        [Inject]
        public PairsProsopikoHttpService PairsHttpService { get; set; }

        /// <summary>
        /// Shared by the filter combo and the row editor combo. It stays null until the first await
        /// in OnInitializedAsync completes, so the first render can show both combos with no
        /// options.
        /// </summary>
        public List<Pair<int, string>> TypoiTropouApochorisisPairs { get; set; }

        protected override async Task OnInitializedAsync()
        {
            // The options come back as int keys with display text, which is why both combos bind
            // ValueField to Key and TextField to Value.
            TypoiTropouApochorisisPairs = await PairsHttpService.GetEnumPairs("TyposTropouApochorisis");
        }

        public override async Task LoadSubset()
        {
            // Replaces Subset with the server's result for the current filters and paging held in
            // SubsetRequest.
            Subset = await TroposApochorisisHttpService.GetFullSubset(SubsetRequest);
        }

        public async Task OnUpdateItem(GridCommandEventArgs args)
        {
            // In inline edit mode args.Item carries the edited copy of the row.
            var updatedItem = (TroposApochorisisDto)args.Item;
            await TroposApochorisisHttpService.Update(updatedItem);
            // Clearing the cache after the write means later reads from the pairs service fetch
            // the list again instead of reusing the copy from before the change. If Update throws,
            // this line and the reload are skipped.
            PairsHttpService.ClearCachedTropoiApochorisis();
            ReloadGridData();
        }

        public async Task OnDeleteItem(GridCommandEventArgs args)
        {
            var deletedItem = (TroposApochorisisDto)args.Item;
            // Only the Id is sent to the service, not the whole row.
            await TroposApochorisisHttpService.Delete(deletedItem.Id);
            PairsHttpService.ClearCachedTropoiApochorisis();
            ReloadGridData();
        }

        public async Task OnCreateItem(GridCommandEventArgs args)
        {
            // Save on a row added from the toolbar Add button raises OnCreate, which lands here
            // rather than in OnUpdateItem.
            var newItem = (TroposApochorisisDto)args.Item;
            await TroposApochorisisHttpService.Create(newItem);
            PairsHttpService.ClearCachedTropoiApochorisis();
            ReloadGridData();
        }

        /// <summary>
        /// The numeric arguments are Blazor sequence numbers that the renderer uses to match frames
        /// between renders. New markup needs numbers not used elsewhere in this tree, and existing
        /// numbers should not be renumbered casually. The fragments in BuildGridColumns and
        /// BuildGridToolBar continue the numbering (55–101 and 103–107), which is why the grid
        /// attributes jump from 54 to 102.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddMarkupContent(2, "Τρόποι Αποχώρησης")));
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\r\n\r\n");

            builder.OpenElement(4, "section");

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "card mt-0 mb-0");
            builder.AddMarkupContent(7, "<div class=\"card-header text-light gradient-header d-flex py-1\"><h4 class=\"card-title mr-auto my-auto\"><i class=\"fas fa-filter mr-1\"></i>ΦΙΛΤΡΑ</h4></div>\r\n\r\n        ");
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "card-body");
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "form-group row");

            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "col");
            builder.AddMarkupContent(14, "<label>Περιγραφή</label>\r\n                    ");
            builder.OpenElement(15, "input");
            builder.AddAttribute(16, "class", "form-control");
            // The input shows whatever description filter is already stored in SubsetRequest, so
            // the field stays in sync with the active filter after a rerender.
            builder.AddAttribute(17, "Value", FilterHelper.GetFilterSingle<string>(SubsetRequest, "Perigrafi", true));
            // The DOM change event fires when the input loses focus or Enter is pressed, not on
            // every keystroke, so each edit triggers one filter update.
            builder.AddAttribute(18, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
                e => OnFilterChanged(new PropertyFilter("Perigrafi", e.Value?.ToString()))));
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(19, "\r\n                ");

            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "col");
            builder.AddMarkupContent(22, "<label>Τύπος</label>\r\n                    ");
            builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(23);
            builder.AddAttribute(24, "Class", "w-100");
            builder.AddAttribute(25, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(26, "Data", TypoiTropouApochorisisPairs);
            builder.AddAttribute(27, "ValueField", "Key");
            builder.AddAttribute(28, "TextField", "Value");
            // The combo is typed int? so the clear button can report no selection. Picking key 3
            // sends the filter value "3", while clearing sends null.
            builder.AddAttribute(29, "Value", FilterHelper.GetFilterSingle<int?>(SubsetRequest, "TyposTropouApochorisis", true));
            builder.AddAttribute(30, "ValueChanged", EventCallback.Factory.Create<int?>(this,
                e => OnFilterChanged(new PropertyFilter("TyposTropouApochorisis", e.HasValue ? e.Value.ToString() : null))));
            builder.AddAttribute(31, "Placeholder", "Επιλογή...");
            builder.AddAttribute(32, "Filterable", true);
            builder.AddAttribute(33, "ClearButton", true);
            builder.CloseComponent();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(34, "\r\n\r\n    ");

            builder.OpenElement(35, "div");
            builder.AddAttribute(36, "class", "card");
            builder.AddMarkupContent(37, "<div class=\"card-header gradient-header py-1 d-flex flex-row\"><h4 class=\"card-title py-1 my-auto mr-auto\"><i class=\"fas fa-university mr-1\"></i>Τρόπος Ένταξης</h4></div>\r\n        ");
            builder.OpenElement(38, "div");
            builder.AddAttribute(39, "class", "card-body");

            // The grid's own loader is switched off (EnableLoaderContainer false), so this
            // component, driven by IsLoading, is the only loading indicator.
            builder.OpenComponent<EgLoader>(40);
            builder.AddAttribute(41, "IsLoading", IsLoading);
            builder.CloseComponent();
            builder.AddMarkupContent(42, "\r\n                                 \r\n            ");

            builder.OpenComponent<TelerikGrid<TroposApochorisisDto>>(43);
            builder.AddAttribute(44, "EnableLoaderContainer", false);
            builder.AddAttribute(45, "Pageable", true);
            builder.AddAttribute(46, "Sortable", true);
            builder.AddAttribute(47, "Resizable", true);
            builder.AddAttribute(48, "PageSize", SelectedPageSize);
            // With OnRead set, the grid keeps no data of its own. Each page, sort or reload goes
            // through ReadItems, and PageSize comes from SelectedPageSize.
            builder.AddAttribute(49, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
            // Inline mode edits a row in place. The Save, Delete and Add commands raise the three
            // handlers wired below.
            builder.AddAttribute(50, "EditMode", GridEditMode.Inline);
            builder.AddAttribute(51, "OnUpdate", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnUpdateItem));
            builder.AddAttribute(52, "OnDelete", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnDeleteItem));
            builder.AddAttribute(53, "OnCreate", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnCreateItem));
            builder.AddAttribute(54, "GridColumns", (RenderFragment)BuildGridColumns);
            builder.AddAttribute(102, "GridToolBarTemplate", (RenderFragment)BuildGridToolBar);
            // Stores the rendered grid instance in Grid after each render, giving the inherited
            // members a handle to it.
            builder.AddComponentReferenceCapture(108, value => Grid = (TelerikGrid<TroposApochorisisDto>)value);
            builder.CloseComponent();
            builder.AddMarkupContent(109, "\r\n\r\n            ");

            // Lets the user pick a page size from AvailablePageSizes. The choice is passed to the
            // inherited PageSizeChanged.
            builder.OpenComponent<EgMultiToggleButton>(110);
            builder.AddAttribute(111, "Data", AvailablePageSizes);
            builder.AddAttribute(112, "Label", "ΑΝΑ ΣΕΛΙΔΑ");
            builder.AddAttribute(113, "SelectionChanged", EventCallback.Factory.Create<EgMultiToggleButtonEventArgs>(this,
                async ps => await PageSizeChanged(ps)));
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Builds the content of the GridColumns fragment: a description column, a type column with
        /// custom display and editor, and a command column.
        /// </summary>
        private void BuildGridColumns(RenderTreeBuilder columns)
        {
            columns.OpenComponent<GridColumn>(55);
            columns.AddAttribute(56, "Title", "Περιγραφή");
            columns.AddAttribute(57, "Field", "Perigrafi");
            columns.CloseComponent();
            columns.AddMarkupContent(58, "\r\n                    ");

            columns.OpenComponent<GridColumn>(59);
            columns.AddAttribute(60, "Title", "Τύπος");
            columns.AddAttribute(61, "Field", "TyposTropouApochorisis");
            // Shows the enum's description text via EnumHelper instead of its numeric value.
            columns.AddAttribute(62, "Template", (RenderFragment<object>)(context => cell =>
            {
                var item = context as TroposApochorisisDto;
                cell.AddContent(63, EnumHelper.GetDescription(item.TyposTropouApochorisis));
            }));
            columns.AddAttribute(64, "EditorTemplate", (RenderFragment<object>)(context => editor =>
            {
                // Changes made in the editor are written straight into this row object, which
                // OnUpdateItem or OnCreateItem later receives as args.Item. Choosing key 2 sets
                // the field to (TyposTropouApochorisis)2.
                var itm = context as TroposApochorisisDto;
                // Unlike the filter combo, this one is bound to a non-nullable int, so the row
                // always keeps a type value.
                editor.OpenComponent<TelerikComboBox<Pair<int, string>, int>>(65);
                editor.AddAttribute(66, "Class", "w-100");
                editor.AddAttribute(67, "FilterOperator", StringFilterOperator.Contains);
                editor.AddAttribute(68, "Data", TypoiTropouApochorisisPairs);
                editor.AddAttribute(69, "ValueField", "Key");
                editor.AddAttribute(70, "TextField", "Value");
                editor.AddAttribute(71, "Placeholder", "Επιλογή...");
                editor.AddAttribute(72, "Filterable", true);
                editor.AddAttribute(73, "ClearButton", true);
                editor.AddAttribute(74, "Value", (int)itm.TyposTropouApochorisis);
                editor.AddAttribute(75, "ValueChanged", EventCallback.Factory.Create<int>(this,
                    value => itm.TyposTropouApochorisis = (TyposTropouApochorisis)value));
                // Value and ValueChanged together make this a two-way bound input. The option keys
                // are ints, so the enum is converted in both directions.
                editor.CloseComponent();
            }));
            columns.CloseComponent();
            columns.AddMarkupContent(77, "\r\n\r\n                    ");

            // Save and Cancel have ShowInEdit set, so they appear only while a row is being
            // edited. Edit and Delete appear on rows that are not in edit mode.
            columns.OpenComponent<GridCommandColumn>(78);
            columns.AddAttribute(79, "Width", "100px");
            columns.AddAttribute(80, "ChildContent", (RenderFragment<object>)(context => buttons =>
            {
                buttons.OpenComponent<GridCommandButton>(81);
                // Save raises OnUpdate for an existing row and OnCreate for a row added from the
                // toolbar.
                buttons.AddAttribute(82, "Command", "Save");
                buttons.AddAttribute(83, "Icon", FontIcon.Save);
                buttons.AddAttribute(84, "ShowInEdit", true);
                buttons.AddAttribute(85, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(86, "Ενημέρωση")));
                buttons.CloseComponent();
                buttons.AddMarkupContent(87, "\r\n                        ");

                buttons.OpenComponent<GridCommandButton>(88);
                buttons.AddAttribute(89, "Command", "Edit");
                buttons.AddAttribute(90, "Icon", FontIcon.Pencil);
                buttons.CloseComponent();
                buttons.AddMarkupContent(91, "\r\n                        ");

                buttons.OpenComponent<GridCommandButton>(92);
                // Raises OnDelete, which reaches OnDeleteItem without any confirmation step in
                // this code.
                buttons.AddAttribute(93, "Command", "Delete");
                buttons.AddAttribute(94, "Icon", FontIcon.Trash);
                buttons.CloseComponent();
                buttons.AddMarkupContent(95, "\r\n                        ");

                buttons.OpenComponent<GridCommandButton>(96);
                buttons.AddAttribute(97, "Command", "Cancel");
                buttons.AddAttribute(98, "Icon", FontIcon.Cancel);
                buttons.AddAttribute(99, "ShowInEdit", true);
                buttons.AddAttribute(100, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(101, "Ακύρωση")));
                buttons.CloseComponent();
            }));
            columns.CloseComponent();
        }

        /// <summary>
        /// Builds the grid toolbar. Its Add command opens a new inline row, and saving that row
        /// goes to OnCreateItem.
        /// </summary>
        private void BuildGridToolBar(RenderTreeBuilder toolbar)
        {
            toolbar.OpenComponent<GridCommandButton>(103);
            toolbar.AddAttribute(104, "Command", "Add");
            toolbar.AddAttribute(105, "Icon", FontIcon.Plus);
            toolbar.AddAttribute(106, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(107, "Δημιουργία")));
            toolbar.CloseComponent();
        }
    }
}

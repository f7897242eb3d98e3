/*
 * Shows a page where a signed-in user can list, filter, create, edit and delete TrapezaDto records
 * in an inline-editing Telerik grid. All reads and writes go through the injected
 * TrapezaHttpService. The grid's OnRead is wired to ReadItems from BaseList, and LoadSubset fills
 * Subset from the service using SubsetRequest. Each create, update or delete first awaits the
 * service call and then calls ReloadGridData, so the grid is refreshed from the server rather than
 * patched locally. The text filter, the page-size selector and the loader state all come from
 * BaseList members that the render tree binds to.
 */
using System;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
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
    /// Because of Authorize, the router only serves this page to an authenticated user, and
    /// LayoutChooser is used as its layout instead of the default.
    /// </summary>
    [Authorize]
    [Layout(typeof(LayoutChooser))]
    [Route("/Diaxeirisi/Trapeza")]
    public class TrapezaList : BaseList<TrapezaDto>
    {
        /// <summary>
        /// The only data source for the page; every method here calls it and assumes it is injected
        /// and non-null.
        /// </summary>
        [Inject] public TrapezaHttpService TrapezaHttpService { get; set; }

        /// <summary>
        /// The grid's read path goes through BaseList, which calls this override; the page's
        /// current request is passed through unchanged and the whole result replaces Subset.
        /// </summary>
        public override async Task LoadSubset()
        {
            Subset = await TrapezaHttpService.GetFullSubset(SubsetRequest);
        }

        /// <summary>
        /// Item is the row being edited inline. If Update throws, the exception propagates and
        /// ReloadGridData is skipped, so the grid keeps showing its pre-save rows.
        /// </summary>
        public async Task OnUpdateItem(GridCommandEventArgs args)
        {
            var item = (TrapezaDto)args.Item;
            await TrapezaHttpService.Update(item);
            ReloadGridData();
        }

        /// <summary>
        /// Only the row's Id is sent to the service, so the other fields of the grid's copy do not
        /// matter here.
        /// </summary>
        public async Task OnDeleteItem(GridCommandEventArgs args)
        {
            var item = (TrapezaDto)args.Item;
            await TrapezaHttpService.Delete(item.Id);
            ReloadGridData();
        }

        /// <summary>
        /// The grid raises this when a row started from the toolbar Add button is saved. The new
        /// row is not inserted locally; it appears only when the reload reads it back from the
        /// server.
        /// </summary>
        public async Task OnCreateItem(GridCommandEventArgs args)
        {
            var data = (TrapezaDto)args.Item;
            await TrapezaHttpService.Create(data);
            ReloadGridData();
        }

        /// <summary>
        /// The sequence numbers passed to each builder call are fixed constants that Blazor uses to
        /// diff one render against the next. They must stay unique and in the same order across
        /// renders, so a new element needs a fresh number rather than a renumbering of the existing
        /// ones.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            __builder.OpenComponent<PageTitle>(0);
            __builder.AddAttribute(1, "ChildContent", (RenderFragment)(__builder2 =>
            {
                __builder2.AddMarkupContent(2, "Τράπεζες");
            }));
            __builder.CloseComponent();
            __builder.AddMarkupContent(3, "\r\n\r\n");

            __builder.OpenElement(4, "section");

            __builder.OpenElement(5, "div");
            __builder.AddAttribute(6, "class", "card mt-0 mb-0");
            __builder.AddMarkupContent(7, "<div class=\"card-header text-light gradient-header d-flex py-1\"><h4 class=\"card-title mr-auto my-auto\"><i class=\"fas fa-filter mr-1\"></i>ΦΙΛΤΡΑ</h4></div>\r\n\r\n        ");
            __builder.OpenElement(8, "div");
            __builder.AddAttribute(9, "class", "form-group d-flex flex-wrap");
            __builder.OpenElement(10, "div");
            __builder.AddAttribute(11, "class", "m-1");
            __builder.AddMarkupContent(12, "<h6 class=\"mt-1\">Περιγραφή</h6>\r\n                ");
            __builder.OpenElement(13, "input");
            __builder.AddAttribute(14, "class", "form-control mt-1");
            // The DOM change event fires when the input loses focus or Enter is pressed, not on
            // every keystroke. An absent value becomes a null filter value. The property name must
            // match the grid's Perigrafi field so the filter applies to that column.
            __builder.AddAttribute(15, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
                e => OnFilterChanged(new PropertyFilter("Perigrafi", e.Value?.ToString()))));
            __builder.CloseElement();
            __builder.CloseElement();
            // These three closes end the input's wrapper, the form-group div and the filter card
            // div, in that order.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.AddMarkupContent(16, "\r\n\r\n    ");

            __builder.OpenElement(17, "div");
            __builder.AddAttribute(18, "class", "card");
            __builder.AddMarkupContent(19, "<div class=\"card-header gradient-header py-1 d-flex flex-row\"><h4 class=\"card-title py-1 my-auto mr-auto\"><i class=\"fas fa-university mr-1\"></i>Τράπεζες</h4></div>\r\n        ");
            __builder.OpenElement(20, "div");
            __builder.AddAttribute(21, "class", "card-body");

            // The grid's built-in loader is turned off below, so this loader, bound to the base
            // list's IsLoading, is the only loading indicator.
            __builder.OpenComponent<EgLoader>(22);
            __builder.AddAttribute(23, "IsLoading", IsLoading);
            __builder.CloseComponent();
            __builder.AddMarkupContent(24, "\r\n                                 \r\n            ");

            __builder.OpenComponent<TelerikGrid<TrapezaDto>>(25);
            __builder.AddAttribute(26, "EnableLoaderContainer", false);
            __builder.AddAttribute(27, "Pageable", true);
            __builder.AddAttribute(28, "Sortable", true);
            __builder.AddAttribute(29, "Resizable", true);
            // The page size is taken from SelectedPageSize on every render, so changes made
            // through the toggle button below reach the grid on the next render.
            __builder.AddAttribute(30, "PageSize", SelectedPageSize);
            __builder.AddAttribute(31, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
            // In inline mode the grid edits the row in place and raises OnUpdate, OnCreate or
            // OnDelete with the affected row as args.Item.
            __builder.AddAttribute(32, "EditMode", GridEditMode.Inline);
            __builder.AddAttribute(33, "OnUpdate", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnUpdateItem));
            __builder.AddAttribute(34, "OnDelete", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnDeleteItem));
            __builder.AddAttribute(35, "OnCreate", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnCreateItem));
            __builder.AddAttribute(36, "GridColumns", (RenderFragment)(__builder2 =>
            {
                __builder2.OpenComponent<GridColumn>(37);
                __builder2.AddAttribute(38, "Title", "Περιγραφή");
                // Each Field string must match a TrapezaDto property name exactly; the grid binds
                // and sorts by this name.
                __builder2.AddAttribute(39, "Field", "Perigrafi");
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(40, "\r\n                    ");

                __builder2.OpenComponent<GridColumn>(41);
                __builder2.AddAttribute(42, "Title", "BIC/SWIFT");
                __builder2.AddAttribute(43, "Field", "BIC");
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(44, "\r\n                    ");

                __builder2.OpenComponent<GridColumn>(45);
                __builder2.AddAttribute(46, "Title", "Κωδικός IBAN");
                __builder2.AddAttribute(47, "Field", "KodikosIBAN");
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(48, "\r\n                    ");

                __builder2.OpenComponent<GridColumn>(49);
                __builder2.AddAttribute(50, "Title", "Τράπεζα που δέχεται ο Οργανισμός");
                // A column bound by Field with no template, so the grid displays this property
                // with its default formatting.
                __builder2.AddAttribute(51, "Field", "EinaiTrapezaPouDexeteEap");
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(52, "\r\n                    ");

                __builder2.OpenComponent<GridCommandColumn>(53);
                __builder2.AddAttribute(54, "Width", "100px");
                __builder2.AddAttribute(55, "ChildContent", (RenderFragment<object>)(context => __builder3 =>
                {
                    // Buttons with ShowInEdit set to true appear only while a row is being edited.
                    // Edit and Delete leave it unset, so they appear only on rows not in edit
                    // mode.
                    __builder3.OpenComponent<GridCommandButton>(56);
                    __builder3.AddAttribute(57, "Command", "Save");
                    __builder3.AddAttribute(58, "Icon", FontIcon.Save);
                    __builder3.AddAttribute(59, "ShowInEdit", true);
                    __builder3.AddAttribute(60, "ChildContent", (RenderFragment)(__builder4 =>
                    {
                        __builder4.AddMarkupContent(61, "Ενημέρωση");
                    }));
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(62, "\r\n                        ");

                    __builder3.OpenComponent<GridCommandButton>(63);
                    __builder3.AddAttribute(64, "Command", "Edit");
                    __builder3.AddAttribute(65, "Icon", FontIcon.Pencil);
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(66, "\r\n                        ");

                    __builder3.OpenComponent<GridCommandButton>(67);
                    __builder3.AddAttribute(68, "Command", "Delete");
                    __builder3.AddAttribute(69, "Icon", FontIcon.Trash);
                    __builder3.CloseComponent();
                    __builder3.AddMarkupContent(70, "\r\n                        ");

                    __builder3.OpenComponent<GridCommandButton>(71);
                    __builder3.AddAttribute(72, "Command", "Cancel");
                    __builder3.AddAttribute(73, "Icon", FontIcon.Cancel);
                    __builder3.AddAttribute(74, "ShowInEdit", true);
                    __builder3.AddAttribute(75, "ChildContent", (RenderFragment)(__builder4 =>
                    {
                        __builder4.AddMarkupContent(76, "Ακύρωση");
                    }));
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
            }));
            __builder.AddAttribute(77, "GridToolBarTemplate", (RenderFragment)(__builder2 =>
            {
                // Add puts the grid into insert mode with a new empty row; saving that row raises
                // OnCreate, not OnUpdate.
                __builder2.OpenComponent<GridCommandButton>(78);
                __builder2.AddAttribute(79, "Command", "Add");
                __builder2.AddAttribute(80, "Icon", FontIcon.Plus);
                __builder2.AddAttribute(81, "ChildContent", (RenderFragment)(__builder3 =>
                {
                    __builder3.AddMarkupContent(82, "Δημιουργία");
                }));
                __builder2.CloseComponent();
            }));
            // The grid instance is stored in the base class's Grid field after rendering, so it
            // stays unset until the first render has finished.
            __builder.AddComponentReferenceCapture(83, value => Grid = (TelerikGrid<TrapezaDto>)value);
            __builder.CloseComponent();
            __builder.AddMarkupContent(84, "\r\n\r\n            ");

            // Offers the page sizes in AvailablePageSizes; choosing one calls PageSizeChanged,
            // which works with the PageSize bound to SelectedPageSize above.
            __builder.OpenComponent<EgMultiToggleButton>(85);
            __builder.AddAttribute(86, "Data", AvailablePageSizes);
            __builder.AddAttribute(87, "Label", "ΑΝΑ ΣΕΛΙΔΑ");
            __builder.AddAttribute(88, "SelectionChanged", EventCallback.Factory.Create<EgMultiToggleButtonEventArgs>(this,
                async ps => await PageSizeChanged(ps)));
            __builder.CloseComponent();

            // These closes end the card-body div, the grid card div and the outer section,
            // balancing the elements opened earlier.
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }
}

/*
 * Renders an authorized admin page that lists health-committee records in a Telerik grid with
 * inline editing, plus a description filter and a page-size selector. The grid pulls rows through
 * the inherited ReadItems callback, and LoadSubset fills Subset from the HTTP service using
 * SubsetRequest. Each create, update and delete follows one order: await the server call, clear
 * the cached committee pairs on the pairs service, then reload the grid.
 */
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
    /// The page needs an authenticated user, uses the layout chosen by LayoutChooser and is served
    /// at the route below; all paging and loading plumbing comes from BaseList.
    /// </summary>
    [Authorize]
    [Layout(typeof(LayoutChooser))]
    [Route("/Diaxeirisi/YgeionomikiEpitropi")]
    public class YgeionomikiEpitropiList : BaseList<YgeionomikiEpitropiDto>
    {

        /// <summary>
        /// Service that talks to the server for the records shown in the grid.
        /// </summary>
        [Inject] public YgeionomikiEpitropiHttpService YgeionomikiEpitropiHttpService { get; set; }

        /// <summary>
        /// Used only to drop its cached committee list after a write, so other screens that read
        /// those pairs fetch fresh data.
        /// </summary>
        [Inject] public PairsProsopikoHttpService PairsHttpService { get; set; }

        /// <summary>
        /// Replaces Subset with what the server returns for the current SubsetRequest, which holds
        /// the filter and paging state built by the base list.
        /// </summary>
        public override async Task LoadSubset()
        {
            Subset = await YgeionomikiEpitropiHttpService.GetFullSubset(SubsetRequest);
        }

        public async Task OnUpdateItem(GridCommandEventArgs args)
        {
            // The grid is bound to YgeionomikiEpitropiDto, so the edited row arrives as that type
            // and the cast holds.
            var x = (YgeionomikiEpitropiDto)args.Item;
            await YgeionomikiEpitropiHttpService.Update(x);
            // Runs only after the update has succeeded; if the awaited call throws, the cache
            // clear and the reload are both skipped and the grid keeps its old rows.
            PairsHttpService.ClearCachedYgeionomikesEpitropes();
            ReloadGridData();
        }

        public async Task OnDeleteItem(GridCommandEventArgs args)
        {
            var x = (YgeionomikiEpitropiDto)args.Item;
            // Only the Id is sent to the server, not the whole row.
            await YgeionomikiEpitropiHttpService.Delete(x.Id);
            PairsHttpService.ClearCachedYgeionomikesEpitropes();
            ReloadGridData();
        }

        public async Task OnCreateItem(GridCommandEventArgs args)
        {
            var x = (YgeionomikiEpitropiDto)args.Item;
            // The row comes from the toolbar Add command: the grid inserts an empty inline row,
            // and its Save button raises OnCreate.
            await YgeionomikiEpitropiHttpService.Create(x);
            PairsHttpService.ClearCachedYgeionomikesEpitropes();
            ReloadGridData();
        }

        /// <summary>
        /// Builds the markup by hand; within one builder each sequence number must stay fixed for
        /// its position and rise in source order so Blazor can diff renders, and the nested
        /// fragments below keep counting from where their parent stopped.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(b => b.AddMarkupContent(2, "Υγειονομικές Επιτροπές")));
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\r\n\r\n");

            builder.OpenElement(4, "section");

            // Filters card
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "card mt-0 mb-0");
            builder.AddMarkupContent(7, "<div class=\"card-header text-light gradient-header d-flex py-1\"><h4 class=\"card-title mr-auto my-auto\"><i class=\"fas fa-filter mr-1\"></i>ΦΙΛΤΡΑ</h4></div>\r\n\r\n        ");
            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "card-body");
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "form-group row");
            builder.OpenElement(12, "div");
            builder.AddAttribute(13, "class", "col-md-6");
            builder.AddMarkupContent(14, "<label>Περιγραφή</label>\r\n                    ");
            builder.OpenElement(15, "input");
            builder.AddAttribute(16, "class", "form-control");
            // Fires on the DOM change event, which comes when the input is committed or loses
            // focus, not on every keystroke; a null Value becomes a null filter on the Perigrafi
            // property.
            builder.AddAttribute(17, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
                e => OnFilterChanged(new PropertyFilter("Perigrafi", e.Value?.ToString()))));
            // These five closes end, in order, the input, the column div, the form-group row, the
            // card body and the filters card; the section stays open until the end.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(18, "\r\n\r\n    ");

            // Grid card
            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "card");
            builder.AddMarkupContent(21, "<div class=\"card-header gradient-header py-1 d-flex flex-row\"><h4 class=\"card-title py-1 my-auto mr-auto\"><i class=\"fas fa-book-medical\"></i> Υγειονομικές Επιτροπές</h4></div>\r\n        ");
            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "card-body");

            builder.OpenComponent<EgLoader>(24);
            // The grid's own loader is switched off further down, so this component shows the
            // loading state from the inherited IsLoading flag.
            builder.AddAttribute(25, "IsLoading", IsLoading);
            builder.CloseComponent();
            builder.AddMarkupContent(26, "\r\n                                 \r\n            ");

            builder.OpenComponent<TelerikGrid<YgeionomikiEpitropiDto>>(27);
            builder.AddAttribute(28, "EnableLoaderContainer", false);
            builder.AddAttribute(29, "Pageable", true);
            builder.AddAttribute(30, "Sortable", true);
            builder.AddAttribute(31, "Resizable", true);
            // The grid starts at the page size held by the base list; the toggle buttons further
            // down change it through PageSizeChanged.
            builder.AddAttribute(32, "PageSize", SelectedPageSize);
            // In OnRead mode the grid does not keep its own data and asks ReadItems for each page,
            // sort or reload.
            builder.AddAttribute(33, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
            builder.AddAttribute(34, "EditMode", GridEditMode.Inline);
            builder.AddAttribute(35, "OnUpdate", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnUpdateItem));
            builder.AddAttribute(36, "OnDelete", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnDeleteItem));
            builder.AddAttribute(37, "OnCreate", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnCreateItem));
            builder.AddAttribute(38, "GridColumns", (RenderFragment)(columns =>
            {
                columns.OpenComponent<GridColumn>(39);
                columns.AddAttribute(40, "Title", "#");
                columns.AddAttribute(41, "Field", "Id");
                columns.AddAttribute(42, "Width", "80px");
                columns.CloseComponent();
                columns.AddMarkupContent(43, "\r\n                    ");

                columns.OpenComponent<GridColumn>(44);
                columns.AddAttribute(45, "Title", "Περιγραφή");
                columns.AddAttribute(46, "Field", "Perigrafi");
                columns.CloseComponent();
                columns.AddMarkupContent(47, "\r\n                    ");

                columns.OpenComponent<GridCommandColumn>(48);
                columns.AddAttribute(49, "Width", "100px");
                // Save and Cancel set ShowInEdit, so Telerik shows them only on the row being
                // edited; Edit and Delete appear on rows in normal view.
                columns.AddAttribute(50, "ChildContent", (RenderFragment<object>)(context => buttons =>
                {
                    buttons.OpenComponent<GridCommandButton>(51);
                    buttons.AddAttribute(52, "Command", "Save");
                    buttons.AddAttribute(53, "Icon", FontIcon.Save);
                    buttons.AddAttribute(54, "ShowInEdit", true);
                    buttons.AddAttribute(55, "ChildContent", (RenderFragment)(t => t.AddMarkupContent(56, "Ενημέρωση")));
                    buttons.CloseComponent();
                    buttons.AddMarkupContent(57, "\r\n                        ");

                    buttons.OpenComponent<GridCommandButton>(58);
                    buttons.AddAttribute(59, "Command", "Edit");
                    buttons.AddAttribute(60, "Icon", FontIcon.Pencil);
                    buttons.CloseComponent();
                    buttons.AddMarkupContent(61, "\r\n                        ");

                    buttons.OpenComponent<GridCommandButton>(62);
                    buttons.AddAttribute(63, "Command", "Delete");
                    buttons.AddAttribute(64, "Icon", FontIcon.Trash);
                    buttons.CloseComponent();
                    buttons.AddMarkupContent(65, "\r\n                        ");

                    buttons.OpenComponent<GridCommandButton>(66);
                    buttons.AddAttribute(67, "Command", "Cancel");
                    buttons.AddAttribute(68, "Icon", FontIcon.Cancel);
                    buttons.AddAttribute(69, "ShowInEdit", true);
                    buttons.AddAttribute(70, "ChildContent", (RenderFragment)(t => t.AddMarkupContent(71, "Ακύρωση")));
                    buttons.CloseComponent();
                }));
                columns.CloseComponent();
            }));
            builder.AddAttribute(72, "GridToolBarTemplate", (RenderFragment)(toolbar =>
            {
                // The Add command opens a new inline edit row rather than calling the server right
                // away.
                toolbar.OpenComponent<GridCommandButton>(73);
                toolbar.AddAttribute(74, "Command", "Add");
                toolbar.AddAttribute(75, "Icon", FontIcon.Plus);
                toolbar.AddAttribute(76, "ChildContent", (RenderFragment)(t => t.AddMarkupContent(77, "Δημιουργία")));
                toolbar.CloseComponent();
            }));
            // Grid is set only after this component has rendered, so it is null during the first
            // render and until the capture runs.
            builder.AddComponentReferenceCapture(78, value => Grid = (TelerikGrid<YgeionomikiEpitropiDto>)value);
            builder.CloseComponent();
            builder.AddMarkupContent(79, "\r\n\r\n            ");

            builder.OpenComponent<EgMultiToggleButton>(80);
            // The options come from the base list's AvailablePageSizes; picking one passes the
            // event args to PageSizeChanged, which is awaited so its errors surface through the
            // callback.
            builder.AddAttribute(81, "Data", AvailablePageSizes);
            builder.AddAttribute(82, "Label", "ΑΝΑ ΣΕΛΙΔΑ");
            builder.AddAttribute(83, "SelectionChanged", EventCallback.Factory.Create<EgMultiToggleButtonEventArgs>(this,
                async ps => await PageSizeChanged(ps)));
            builder.CloseComponent();

            // These close the grid card body, the grid card and the section opened at the top,
            // matching every OpenElement above.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}

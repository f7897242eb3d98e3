/*
 * Builds a page that lists ForeasEpimorfosisDto records in a Telerik grid with inline create, edit
 * and delete, plus a text filter on Perigrafi. It is written as a hand-built render tree rather
 * than Razor markup, and inherits its paging, filtering and loading state from BaseList. Each grid
 * command casts the row to the DTO, awaits the matching ForeasEpimorfosisHttpService call, clears
 * the cached list held by PairsProsopikoHttpService and then reloads the grid, in that order.
 */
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
    /// Only authenticated users reach this route, and the layout is resolved through LayoutChooser
    /// rather than fixed here.
    /// </summary>
    [Authorize]
    [Route("/Diaxeirisi/ForeasEpimorfosis")]
    [Layout(typeof(LayoutChooser))]
    public class ForeasEpimorfosisList : BaseList<ForeasEpimorfosisDto>
    {
        [Inject] public ForeasEpimorfosisHttpService ForeasEpimorfosisHttpService { get; set; }
        /// <summary>
        /// Injected only so that every successful write can clear its cached ForeasEpimorfosis
        /// list.
        /// </summary>
        [Inject] public PairsProsopikoHttpService PairsHttpService { get; set; }

        /// <summary>
        /// Replaces Subset with the result of GetFullSubset for the current SubsetRequest.
        /// </summary>
        public override async Task LoadSubset()
        {
            Subset = await ForeasEpimorfosisHttpService.GetFullSubset(SubsetRequest);
        }

        public async Task OnUpdateItem(GridCommandEventArgs args)
        {
            // The grid is typed to ForeasEpimorfosisDto, so the cast matches what the grid hands
            // back; any other item type would throw here.
            var item = (ForeasEpimorfosisDto)args.Item;
            await ForeasEpimorfosisHttpService.Update(item);
            // Runs only after the update call finishes; if Update throws, both the cache clear and
            // the reload are skipped.
            PairsHttpService.ClearCachedForeisEpimorfosis();
            ReloadGridData();
        }

        public async Task OnDeleteItem(GridCommandEventArgs args)
        {
            var item = (ForeasEpimorfosisDto)args.Item;
            // Only the Id is sent; the rest of the row is not used for deletion.
            await ForeasEpimorfosisHttpService.Delete(item.Id);
            PairsHttpService.ClearCachedForeisEpimorfosis();
            ReloadGridData();
        }

        public async Task OnCreateItem(GridCommandEventArgs args)
        {
            var item = (ForeasEpimorfosisDto)args.Item;
            await ForeasEpimorfosisHttpService.Create(item);
            PairsHttpService.ClearCachedForeisEpimorfosis();
            // Reloading after the create lets the grid show the new row as the server returns it,
            // rather than the locally entered item.
            ReloadGridData();
        }

        /// <summary>
        /// The integer on each builder call is a Blazor sequence number. Each must stay fixed and
        /// unique for its call site so the renderer can diff frames, so a new call needs a new
        /// unused number rather than a renumbering.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddContent(2, "Φορείς Επιμόρφωσης")));
            builder.CloseComponent();

            builder.OpenElement(3, "section");
            RenderFilters(builder);
            RenderListCard(builder);
            builder.CloseElement();
        }

        private void RenderFilters(RenderTreeBuilder builder)
        {
            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "card mt-0 mb-0");
            // Static header HTML is inserted as one raw markup block, so its inner elements are
            // not tracked individually by the diff.
            builder.AddMarkupContent(12, "<div class=\"card-header text-light gradient-header d-flex py-1\"><h4 class=\"card-title mr-auto my-auto\"><i class=\"fas fa-filter mr-1\"></i>ΦΙΛΤΡΑ</h4></div>");

            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "form-group d-flex flex-wrap");
            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "m-1");
            builder.AddMarkupContent(17, "<h6 class=\"mt-1\">Περιγραφή</h6>");
            builder.OpenElement(18, "input");
            builder.AddAttribute(19, "class", "form-control mt-1");
            // The DOM change event fires when the input is committed (blur or Enter), not on each
            // keystroke, so filtering runs once per finished edit.
            builder.AddAttribute(20, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this, OnPerigrafiChanged));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }

        private Task OnPerigrafiChanged(ChangeEventArgs e)
        {
            // The property name must match the Perigrafi field used by the grid column. A cleared
            // or missing value passes null as the filter value.
            return OnFilterChanged(new PropertyFilter("Perigrafi", e.Value?.ToString()));
        }

        private void RenderListCard(RenderTreeBuilder builder)
        {
            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "card");
            builder.AddMarkupContent(32, "<div class=\"card-header gradient-header py-1 d-flex flex-row\"><h4 class=\"card-title py-1 my-auto mr-auto\"><i class=\"fas fa-drafting-compass mr-1\"></i>Φορείς Επιμόρφωσης</h4></div>");

            builder.OpenElement(33, "div");
            builder.AddAttribute(34, "class", "card-body");

            builder.OpenComponent<EgLoader>(35);
            builder.AddAttribute(36, "IsLoading", IsLoading);
            builder.CloseComponent();

            builder.OpenComponent<TelerikGrid<ForeasEpimorfosisDto>>(37);
            // The grid's own loader is turned off; EgLoader above it shows loading through
            // IsLoading instead.
            builder.AddAttribute(38, "EnableLoaderContainer", false);
            builder.AddAttribute(39, "Pageable", true);
            builder.AddAttribute(40, "Sortable", true);
            builder.AddAttribute(41, "Resizable", true);
            builder.AddAttribute(42, "PageSize", SelectedPageSize);
            // With OnRead the grid does not hold the data itself; paging and sorting requests go
            // to ReadItems, which supplies each page.
            builder.AddAttribute(43, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
            // Inline mode edits the row in place, and the Save and Cancel buttons then raise
            // OnUpdate or OnCreate accordingly.
            builder.AddAttribute(44, "EditMode", GridEditMode.Inline);
            builder.AddAttribute(45, "OnUpdate", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnUpdateItem));
            builder.AddAttribute(46, "OnDelete", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnDeleteItem));
            builder.AddAttribute(47, "OnCreate", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnCreateItem));
            builder.AddAttribute(48, "GridColumns", (RenderFragment)RenderGridColumns);
            builder.AddAttribute(49, "GridToolBarTemplate", (RenderFragment)RenderToolBar);
            // Grid is assigned only after this component first renders, so it is null before then.
            builder.AddComponentReferenceCapture(50, value => Grid = (TelerikGrid<ForeasEpimorfosisDto>)value);
            builder.CloseComponent();

            builder.OpenComponent<EgMultiToggleButton>(51);
            builder.AddAttribute(52, "Data", AvailablePageSizes);
            builder.AddAttribute(53, "Label", "ΑΝΑ ΣΕΛΙΔΑ");
            builder.AddAttribute(54, "SelectionChanged", EventCallback.Factory.Create<EgMultiToggleButtonEventArgs>(this, PageSizeChanged));
            builder.CloseComponent();

            builder.CloseElement();
            builder.CloseElement();
        }

        private void RenderGridColumns(RenderTreeBuilder builder)
        {
            builder.OpenComponent<GridColumn>(60);
            builder.AddAttribute(61, "Title", "");
            builder.AddAttribute(62, "Field", "Id");
            // Id is shown but not editable, so inline edits cannot change the key sent to Update
            // or Delete.
            builder.AddAttribute(63, "Editable", false);
            builder.CloseComponent();

            builder.OpenComponent<GridColumn>(64);
            builder.AddAttribute(65, "Title", "Περιγραφή");
            builder.AddAttribute(66, "Field", "Perigrafi");
            builder.CloseComponent();

            builder.OpenComponent<GridCommandColumn>(67);
            builder.AddAttribute(68, "Width", "150px");
            // The row context is ignored; every row gets the same set of buttons.
            builder.AddAttribute(69, "ChildContent", (RenderFragment<object>)(context => RenderCommandButtons));
            builder.CloseComponent();
        }

        private void RenderCommandButtons(RenderTreeBuilder builder)
        {
            builder.OpenComponent<GridCommandButton>(80);
            builder.AddAttribute(81, "Command", "Save");
            builder.AddAttribute(82, "Icon", FontIcon.Save);
            // ShowInEdit places Save only on a row in edit mode, while Edit and Delete, lacking
            // it, appear only on rows that are not being edited.
            builder.AddAttribute(83, "ShowInEdit", true);
            builder.AddAttribute(84, "ChildContent", (RenderFragment)(text => text.AddContent(85, "Ενημέρωση")));
            builder.CloseComponent();

            builder.OpenComponent<GridCommandButton>(86);
            builder.AddAttribute(87, "Command", "Edit");
            builder.AddAttribute(88, "Icon", FontIcon.Pencil);
            builder.CloseComponent();

            builder.OpenComponent<GridCommandButton>(89);
            builder.AddAttribute(90, "Command", "Delete");
            builder.AddAttribute(91, "Icon", FontIcon.Trash);
            builder.CloseComponent();

            builder.OpenComponent<GridCommandButton>(92);
            builder.AddAttribute(93, "Command", "Cancel");
            builder.AddAttribute(94, "Icon", FontIcon.Cancel);
            builder.AddAttribute(95, "ShowInEdit", true);
            builder.AddAttribute(96, "ChildContent", (RenderFragment)(text => text.AddContent(97, "Ακύρωση")));
            builder.CloseComponent();
        }

        private void RenderToolBar(RenderTreeBuilder builder)
        {
            builder.OpenComponent<GridCommandButton>(100);
            // The Add command opens a new inline row; saving it raises OnCreate and so reaches
            // OnCreateItem.
            builder.AddAttribute(101, "Command", "Add");
            builder.AddAttribute(102, "Icon", FontIcon.Plus);
            builder.AddAttribute(103, "ChildContent", (RenderFragment)(text => text.AddContent(104, "Δημιουργία")));
            builder.CloseComponent();
        }
    }
}

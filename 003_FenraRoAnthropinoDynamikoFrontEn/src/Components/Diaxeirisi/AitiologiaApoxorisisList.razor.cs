/*
 * Renders a page that lists leaving-reason records in a Telerik grid, with a description filter,
 * inline create, edit and delete, and a page-size toggle. The grid does not get its rows as data.
 * It asks for them through the inherited ReadItems, and LoadSubset fills Subset from the service
 * using the inherited SubsetRequest. Each grid command handler runs the same three steps in order:
 * it sends the row to the service, calls ClearCachedAitiologiesApoxorisis on the pairs service,
 * and reloads the grid. The markup is built by hand in BuildRenderTree.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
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
    /// Authorize keeps the route from users who are not authorised, LayoutChooser wraps the page,
    /// and Route gives its address.
    /// </summary>
    [Authorize]
    [Layout(typeof(LayoutChooser))]
    [Route("/Diaxeirisi/AitiologiaApoxorisis")]
    public class AitiologiaApoxorisisList : BaseList<AitiologiaApoxorisisDto>
    {
        /// <summary>
        /// Both services are set by injection before any lifecycle method runs; default! only
        /// silences the nullable warning.
        /// </summary>
        [Inject]
        public AitiologiaApoxorisisHttpService AitiologiaApoxorisisHttpService { get; set; } = default!;

        [Inject]
        public PairsProsopikoHttpService PairsHttpService { get; set; } = default!;

        /// <summary>
        /// Overrides the base list's loader. It reads the page described by the inherited
        /// SubsetRequest and replaces Subset with the service's answer.
        /// </summary>
        public override async Task LoadSubset() => Subset = await AitiologiaApoxorisisHttpService.GetListSubset(SubsetRequest);

        public async Task OnUpdateItem(GridCommandEventArgs args)
        {
            // args.Item is typed as object. The cast throws if the grid hands over anything other
            // than an AitiologiaApoxorisisDto.
            var data = (AitiologiaApoxorisisDto)args.Item;
            // Update is awaited before the cache clear and the reload, so the reload reads the
            // stored change. Its result is not checked, so the clear and reload also happen after
            // a failed update.
            await AitiologiaApoxorisisHttpService.Update(data);
            PairsHttpService.ClearCachedAitiologiesApoxorisis();
            ReloadGridData();

        }
        public async Task OnDeleteItem(GridCommandEventArgs args)
        {
            var itemToDelete = (AitiologiaApoxorisisDto)args.Item;
            // Only the row's Id is sent; the rest of the row is not used.
            await AitiologiaApoxorisisHttpService.Delete(itemToDelete.Id);
            PairsHttpService.ClearCachedAitiologiesApoxorisis();
            ReloadGridData();
        }
        public async Task OnCreateItem(GridCommandEventArgs args)
        {
            var data = (AitiologiaApoxorisisDto)args.Item;
            // The Id the service gives the new row is not read back; the reload brings the row in
            // as stored.
            await AitiologiaApoxorisisHttpService.Create(data);
            PairsHttpService.ClearCachedAitiologiesApoxorisis();
            ReloadGridData();
        }

        /// <summary>
        /// The literal sequence numbers are what the renderer's diff uses to match frames between
        /// renders. Each must stay fixed to its place in the code and must not be computed. New
        /// content needs fresh unused numbers, and every Open call needs its matching Close call.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The page title is a child fragment with its own builder, so its content takes
            // sequence 2 inside that fragment.
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddMarkupContent(2, "Αιτιολογίες Αποχώρησης")));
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
            // onchange fires when the box loses focus after an edit, not on each key. An empty box
            // sends an empty string, and a missing value is sent as null. "Perigrafi" is the name
            // of the property the filter applies to.
            builder.AddAttribute(17, "onchange", EventCallback.Factory.Create<ChangeEventArgs>(this,
                e => OnFilterChanged(new PropertyFilter("Perigrafi", e.Value?.ToString()))));
            // These five calls close, in order, the input, the col div, the form-group row, the
            // card-body and the filter card; the section stays open until the end.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(18, "\r\n\r\n    ");

            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "card");
            builder.AddMarkupContent(21, "<div class=\"card-header gradient-header py-1 d-flex flex-row\"><h4 class=\"card-title py-1 my-auto mr-auto\"><i class=\"fas fa-university mr-1\"></i>Αιτιολογία Αποχώρησης</h4></div>\r\n        ");
            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "card-body");

            // The grid's own loader is turned off just below (EnableLoaderContainer false), so
            // this loader is the only one showing IsLoading.
            builder.OpenComponent<EgLoader>(24);
            builder.AddAttribute(25, "IsLoading", IsLoading);
            builder.CloseComponent();
            builder.AddMarkupContent(26, "\r\n\r\n            ");

            builder.OpenComponent<TelerikGrid<AitiologiaApoxorisisDto>>(27);
            builder.AddAttribute(28, "EnableLoaderContainer", false);
            builder.AddAttribute(29, "Pageable", true);
            builder.AddAttribute(30, "Sortable", true);
            builder.AddAttribute(31, "Resizable", true);
            // SelectedPageSize is changed through the page-size toggle rendered after the grid.
            builder.AddAttribute(32, "PageSize", SelectedPageSize);
            // With OnRead the grid asks ReadItems for each page, sort or reload instead of holding
            // all rows itself.
            builder.AddAttribute(33, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
            builder.AddAttribute(34, "EditMode", GridEditMode.Inline);
            builder.AddAttribute(35, "OnUpdate", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnUpdateItem));
            builder.AddAttribute(36, "OnDelete", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnDeleteItem));
            builder.AddAttribute(37, "OnCreate", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnCreateItem));
            builder.AddAttribute(38, "GridColumns", (RenderFragment)(columns =>
            {
                // The field is given as a string, so renaming the DTO property would leave this
                // column empty without a compile error.
                columns.OpenComponent<GridColumn>(39);
                columns.AddAttribute(40, "Title", "Περιγραφή");
                columns.AddAttribute(41, "Field", "Perigrafi");
                columns.CloseComponent();
                columns.AddMarkupContent(42, "\r\n                    ");

                // The numbers jump from 42 to 49; this is allowed because sequence numbers only
                // need to be unique and rising within this builder.
                columns.OpenComponent<GridCommandColumn>(49);
                columns.AddAttribute(50, "Width", "100px");
                // The context is the row being rendered and is not used. Buttons with ShowInEdit
                // true appear only while the row is in inline edit; Edit and Delete appear only
                // outside it.
                columns.AddAttribute(51, "ChildContent", (RenderFragment<object>)(context => commands =>
                {
                    commands.OpenComponent<GridCommandButton>(52);
                    commands.AddAttribute(53, "Command", "Save");
                    commands.AddAttribute(54, "Icon", FontIcon.Save);
                    commands.AddAttribute(55, "ShowInEdit", true);
                    commands.AddAttribute(56, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(57, "Ενημέρωση")));
                    commands.CloseComponent();
                    commands.AddMarkupContent(58, "\r\n                        ");

                    commands.OpenComponent<GridCommandButton>(59);
                    commands.AddAttribute(60, "Command", "Edit");
                    commands.AddAttribute(61, "Icon", FontIcon.Pencil);
                    commands.CloseComponent();
                    commands.AddMarkupContent(62, "\r\n                        ");

                    commands.OpenComponent<GridCommandButton>(63);
                    commands.AddAttribute(64, "Command", "Delete");
                    commands.AddAttribute(65, "Icon", FontIcon.Trash);
                    commands.CloseComponent();
                    commands.AddMarkupContent(66, "\r\n                        ");

                    commands.OpenComponent<GridCommandButton>(67);
                    commands.AddAttribute(68, "Command", "Cancel");
                    commands.AddAttribute(69, "Icon", FontIcon.Cancel);
                    commands.AddAttribute(70, "ShowInEdit", true);
                    commands.AddAttribute(71, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(72, "Ακύρωση")));
                    commands.CloseComponent();
                }));
                columns.CloseComponent();
            }));
            // Add opens an empty row in inline edit, and saving that row fires OnCreate instead of
            // OnUpdate.
            builder.AddAttribute(73, "GridToolBarTemplate", (RenderFragment)(toolbar =>
            {
                toolbar.OpenComponent<GridCommandButton>(74);
                toolbar.AddAttribute(75, "Command", "Add");
                toolbar.AddAttribute(76, "Icon", FontIcon.Plus);
                toolbar.AddAttribute(77, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(78, "Δημιουργία")));
                toolbar.CloseComponent();
            }));
            // Grid is set only after the grid has rendered, so it is null during the first
            // BuildRenderTree.
            builder.AddComponentReferenceCapture(79, grid => Grid = (TelerikGrid<AitiologiaApoxorisisDto>)grid);
            builder.CloseComponent();
            builder.AddMarkupContent(80, "\r\n\r\n            ");

            // Choosing a size passes the toggle's arguments to the inherited PageSizeChanged.
            builder.OpenComponent<EgMultiToggleButton>(81);
            builder.AddAttribute(82, "Data", AvailablePageSizes);
            builder.AddAttribute(83, "Label", "ΑΝΑ ΣΕΛΙΔΑ");
            builder.AddAttribute(84, "SelectionChanged", EventCallback.Factory.Create<EgMultiToggleButtonEventArgs>(this,
                async (EgMultiToggleButtonEventArgs pageSize) => await PageSizeChanged(pageSize)));
            builder.CloseComponent();

            // These three calls close the grid card's body, the grid card and the section opened
            // at the start.
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }
    }
}

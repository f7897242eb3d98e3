/*
 * Shows a paged, sortable Telerik grid of payroll-item print descriptions and lets the user add,
 * edit and delete rows inline through an injected HTTP service. The grid pulls each page through
 * the inherited ReadItems handler, while this class fills Subset from the service in LoadSubset.
 * Each create, update or delete command awaits its service call and then calls ReloadGridData, so
 * the refresh comes only after the request completes.
 */
using System.Threading.Tasks;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.FontIcons;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Authorization;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;


namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.StoicheiaMisthodosias
{
    [Authorize]
    [Layout(typeof(LayoutChooser))]
    [Route("/Diaxeirisi/StoicheioMisthodosiasEktyposi")]
    public class StoicheiaMisthodosiasEktyposisList : BaseList<StoicheioMisthodosiasEktyposiDto>
    {
        /// <summary>
        /// Blazor sets this property when the component is created, so the handlers below can use
        /// it without a null check.
        /// </summary>
        [Inject]
        public StoicheioMisthodosiasEktyposiHttpService StoicheioMisthodosiasEktyposiHttpService { get; set; }

        /// <summary>
        /// Fills the inherited Subset from the service, using whatever the inherited SubsetRequest
        /// holds at the time of the call.
        /// </summary>
        public async override Task LoadSubset()
        {
            Subset = await StoicheioMisthodosiasEktyposiHttpService.GetListSubset(SubsetRequest);
        }

        public async Task OnUpdateItem(GridCommandEventArgs args)
        {
            // The cast throws InvalidCastException if the grid hands over an item of another type.
            var model = (StoicheioMisthodosiasEktyposiDto)args.Item;
            // If this call throws, ReloadGridData below is never reached and the grid keeps its
            // current rows.
            await StoicheioMisthodosiasEktyposiHttpService.Update(model);

            ReloadGridData();
        }
        public async Task OnDeleteItem(GridCommandEventArgs args)
        {
            var model = (StoicheioMisthodosiasEktyposiDto)args.Item;
            // Only the Id goes to the service; the other fields of the row are not sent on delete.
            await StoicheioMisthodosiasEktyposiHttpService.Delete(model.Id);
            ReloadGridData();
        }
        public async Task OnCreateItem(GridCommandEventArgs args)
        {
            var model = (StoicheioMisthodosiasEktyposiDto)args.Item;
            // Telerik raises OnCreate when Save is pressed on a row opened with the toolbar Add
            // command, and OnUpdate for an existing row.
            await StoicheioMisthodosiasEktyposiHttpService.Create(model);
            ReloadGridData();
        }

        /// <summary>
        /// The literal sequence numbers let Blazor match nodes between renders, so they must stay
        /// fixed for each call site; gaps such as 3 or 12 are allowed. Each nested RenderFragment
        /// gets its own builder, so its numbers are counted separately.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title =>
                title.AddMarkupContent(2, "Στοιχεία Μισθοδοσίας Περιγραφές Εκτύπωσης")));
            builder.CloseComponent();

            builder.OpenElement(4, "section");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "card");
            builder.AddMarkupContent(7, "<div class=\"card-header gradient-header py-1 d-flex flex-row\"><h4 class=\"card-title py-1 my-auto mr-auto\"><i class=\"fas fa-drafting-compass mr-1\"></i> Στοιχεία Μισθοδοσίας Περιγραφές Εκτύπωσης</h4></div>");

            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "card-body");

            // The grid's own loader is switched off, so this loader, driven by the inherited
            // IsLoading, is the only busy indicator.
            builder.OpenComponent<EgLoader>(10);
            builder.AddAttribute(11, "IsLoading", IsLoading);
            builder.CloseComponent();

            builder.OpenComponent<TelerikGrid<StoicheioMisthodosiasEktyposiDto>>(13);
            builder.AddAttribute(14, "EnableLoaderContainer", false);
            builder.AddAttribute(15, "Resizable", true);
            builder.AddAttribute(16, "Pageable", true);
            builder.AddAttribute(17, "Sortable", true);
            builder.AddAttribute(18, "PageSize", SelectedPageSize);
            // With OnRead set, the grid does not page or sort data by itself; it asks ReadItems
            // for each page, using SelectedPageSize as the starting page size.
            builder.AddAttribute(19, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
            builder.AddAttribute(20, "EditMode", GridEditMode.Inline);
            builder.AddAttribute(21, "OnUpdate", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnUpdateItem));
            builder.AddAttribute(22, "OnDelete", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnDeleteItem));
            builder.AddAttribute(23, "OnCreate", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnCreateItem));
            builder.AddAttribute(24, "Width", "100%");
            builder.AddAttribute(25, "ScrollMode", GridScrollMode.Scrollable);

            builder.AddAttribute(26, "GridSettings", (RenderFragment)(settings =>
            {
                settings.OpenComponent<GridPagerSettings>(27);
                settings.AddAttribute(28, "InputType", PagerInputType.Buttons);
                // The inherited PageSizes list fills the page-size dropdown; ButtonCount caps the
                // numbered page buttons at 10.
                settings.AddAttribute(29, "PageSizes", PageSizes);
                settings.AddAttribute(30, "ButtonCount", 10);
                settings.CloseComponent();
            }));

            builder.AddAttribute(31, "GridColumns", (RenderFragment)(columns =>
            {
                columns.OpenComponent<GridColumn>(32);
                // Field must match a property name on the DTO; the grid binds to it by name and
                // uses it for sorting and inline editing.
                columns.AddAttribute(33, "Field", "Perigrafi");
                columns.AddAttribute(34, "Title", "Περιγραφή");
                columns.CloseComponent();

                columns.OpenComponent<GridCommandColumn>(36);
                columns.AddAttribute(37, "Width", "100px");
                columns.AddAttribute(38, "ChildContent", (RenderFragment<object>)(context => commands =>
                {
                    // ShowInEdit makes Save appear only on the row being edited, while Edit and
                    // Delete, which lack it, are hidden on that row.
                    commands.OpenComponent<GridCommandButton>(39);
                    commands.AddAttribute(40, "Command", "Save");
                    commands.AddAttribute(41, "Icon", FontIcon.Save);
                    commands.AddAttribute(42, "ShowInEdit", true);
                    commands.AddAttribute(43, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(44, "Ενημέρωση")));
                    commands.CloseComponent();

                    commands.OpenComponent<GridCommandButton>(46);
                    commands.AddAttribute(47, "Command", "Edit");
                    commands.AddAttribute(48, "Icon", FontIcon.Pencil);
                    commands.CloseComponent();

                    commands.OpenComponent<GridCommandButton>(50);
                    commands.AddAttribute(51, "Command", "Delete");
                    commands.AddAttribute(52, "Icon", FontIcon.Trash);
                    commands.CloseComponent();

                    // Cancel discards the inline changes and raises no service call, because no
                    // OnCancel handler is set.
                    commands.OpenComponent<GridCommandButton>(54);
                    commands.AddAttribute(55, "Command", "Cancel");
                    commands.AddAttribute(56, "Icon", FontIcon.Cancel);
                    commands.AddAttribute(57, "ShowInEdit", true);
                    commands.AddAttribute(58, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(59, "Ακύρωση")));
                    commands.CloseComponent();
                }));
                columns.CloseComponent();
            }));

            builder.AddAttribute(60, "GridToolBarTemplate", (RenderFragment)(toolbar =>
            {
                toolbar.OpenComponent<GridCommandButton>(61);
                toolbar.AddAttribute(62, "Command", "Add");
                toolbar.AddAttribute(63, "Icon", FontIcon.Plus);
                toolbar.AddAttribute(64, "ChildContent", (RenderFragment)(text => text.AddMarkupContent(65, "Δημιουργία")));
                toolbar.CloseComponent();
            }));

            // The reference capture has to follow every attribute and come before CloseComponent;
            // the Grid field is set only after the first render.
            builder.AddComponentReferenceCapture(66, value => Grid = (TelerikGrid<StoicheioMisthodosiasEktyposiDto>)value);
            builder.CloseComponent();

            // Closes the card-body div, the card div and the section, in that order, matching the
            // opens above.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}

/*
 * Shows terminal records in a Telerik grid that is edited inline, and sends each create, update
 * and delete to OrometrisiHttpService. The grid asks for rows through the inherited ReadItems
 * callback, while LoadSubset fetches the subset for the inherited SubsetRequest. After each
 * successful write the handler calls ReloadGridData, so the grid shows the data as it stands after
 * the change. Create and update first pass through _ValidateTermatikoOrometrisisDto, which reports
 * a bad location through the toaster and stops the write. The markup is built by hand in
 * BuildRenderTree and BuildGridColumns, whose sequence numbers form one range shared by both
 * methods.
 */
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.FontIcons;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using Sotsera.Blazor.Toaster;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi;

/// <summary>
/// Only authenticated users reach this page. The route is the address the router matches, and
/// LayoutChooser is the layout the page renders in.
/// </summary>
[Authorize]
[Layout(typeof(LayoutChooser))]
[Route("/Diaxeirisi/TermatikaOrometrisis")]
public class TermatikoOrometrisisList : BaseList<TermatikoOrometrisisDto>
{
        /// <summary>
        /// Blazor fills this in when it creates the component. Every data read and write on this
        /// page goes through it.
        /// </summary>
        [Inject] private OrometrisiHttpService _orometrisiHttpService { get; set; }
        /// <summary>
        /// Shows the validation error text when a location is rejected.
        /// </summary>
        [Inject] private IToaster _toaster { get; set; }

        /// <summary>
        /// Overrides the base list's load step. It sends the current SubsetRequest to the service
        /// and stores the reply in Subset, replacing what was there.
        /// </summary>
        public override async Task LoadSubset()
        {
            Subset = await _orometrisiHttpService
                .GetTermatikaSubset(SubsetRequest);
        }

        /// <summary>
        /// The grid calls this when an inline edit is saved. args.Item holds the edited row, and it
        /// is cast to the DTO type the grid is bound to.
        /// </summary>
        public async Task OnUpdateItem(GridCommandEventArgs args)
        {
            var item = (TermatikoOrometrisisDto)args.Item;

            // When validation fails, the method returns before any request. Nothing is sent and
            // the grid is not reloaded.
            if (!_ValidateTermatikoOrometrisisDto(item)) return;

            await _orometrisiHttpService.UpdateTermatikoOrometrisis(item);
            // The reload comes after the awaited update, so the grid re-reads data that already
            // contains the change.
            ReloadGridData();
        }

        /// <summary>
        /// Deletes by Id alone, with no validation and no confirmation step in this handler.
        /// </summary>
        public async Task OnDeleteItem(GridCommandEventArgs args)
        {
            var item = (TermatikoOrometrisisDto)args.Item;

            await _orometrisiHttpService.DeleteTermatikoOrometrisis(item.Id);
            ReloadGridData();
        }

        /// <summary>
        /// Receives the new row created by the toolbar Add command once Save is pressed. It goes
        /// through the same validation as an update.
        /// </summary>
        public async Task OnCreateItem(GridCommandEventArgs args)
        {
            var item = (TermatikoOrometrisisDto)args.Item;

            if (!_ValidateTermatikoOrometrisisDto(item)) return;

            await _orometrisiHttpService.CreateTermatikoOrometrisis(item);
            ReloadGridData();
        }

        /// <summary>
        /// Accepts a null, empty or whitespace Location. Any other Location is accepted only if it
        /// contains a colon. For example, 36.87962:16.072736 passes, while 36.87962,16.072736 fails
        /// and shows the error toast. Only the colon is checked, not the text on either side of it.
        /// </summary>
        private bool _ValidateTermatikoOrometrisisDto(TermatikoOrometrisisDto item)
        {
            if (!string.IsNullOrWhiteSpace(item.Location) && !item.Location.Contains(":")) 
            {
                _toaster.Error("H τοποθεσία Πρέπει να είναι της μορφής lat:lon. πχ 36.87962:16.072736");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds the page as a title, then a card holding a loader, the grid and a page-size
        /// selector. Sequence numbers must stay constant for each call site because Blazor's diff
        /// matches frames by them. Numbers 25 to 71 are used in BuildGridColumns, so the toolbar
        /// continues from 72.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(title =>
                title.AddMarkupContent(2, "Τερματικά Ωρομέτρησης")));
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\r\n\r\n");

            builder.OpenElement(4, "section");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "card");
            builder.AddMarkupContent(7, "<div class=\"card-header gradient-header py-1 d-flex flex-row\"><h4 class=\"card-title py-1 my-auto mr-auto\"><i class=\"fas fa-tablet\"></i> Τερματικά Ωρομέτρησης</h4></div>\r\n        ");

            builder.OpenElement(8, "div");
            builder.AddAttribute(9, "class", "card-body");

            builder.OpenComponent<EgLoader>(10);
            builder.AddAttribute(11, "IsLoading", IsLoading);
            builder.CloseComponent();
            builder.AddMarkupContent(12, "\r\n\r\n            ");

            builder.OpenComponent<TelerikGrid<TermatikoOrometrisisDto>>(13);
            // Turns off the grid's built-in loading overlay. The EgLoader above shows IsLoading
            // instead.
            builder.AddAttribute(14, "EnableLoaderContainer", false);
            builder.AddAttribute(15, "Pageable", true);
            builder.AddAttribute(16, "Sortable", true);
            builder.AddAttribute(17, "Resizable", true);
            builder.AddAttribute(18, "PageSize", SelectedPageSize);
            // Because OnRead is set, the grid fetches each page through ReadItems instead of
            // taking a Data list.
            builder.AddAttribute(19, "OnRead", EventCallback.Factory.Create<GridReadEventArgs>(this, ReadItems));
            builder.AddAttribute(20, "EditMode", GridEditMode.Inline);
            builder.AddAttribute(21, "OnUpdate", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnUpdateItem));
            builder.AddAttribute(22, "OnDelete", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnDeleteItem));
            builder.AddAttribute(23, "OnCreate", EventCallback.Factory.Create<GridCommandEventArgs>(this, OnCreateItem));
            // The column frames come from BuildGridColumns, passed in as a RenderFragment.
            builder.AddAttribute(24, "GridColumns", (RenderFragment)BuildGridColumns);
            builder.AddAttribute(72, "GridToolBarTemplate", (RenderFragment)(toolbar =>
            {
                toolbar.OpenComponent<GridCommandButton>(73);
                toolbar.AddAttribute(74, "Command", "Add");
                toolbar.AddAttribute(75, "Icon", FontIcon.Plus);
                toolbar.AddAttribute(76, "ChildContent", (RenderFragment)(text =>
                    text.AddMarkupContent(77, "Δημιουργία")));
                toolbar.CloseComponent();
            }));
            // Grid is assigned only after this frame has rendered, so it is still null during the
            // first BuildRenderTree call.
            builder.AddComponentReferenceCapture(78, value => Grid = (TelerikGrid<TermatikoOrometrisisDto>)value);
            builder.CloseComponent();
            builder.AddMarkupContent(79, "\r\n\r\n            ");

            // Lets the user pick a page size from AvailablePageSizes. PageSizeChanged handles the
            // choice, and SelectedPageSize feeds the grid's PageSize.
            builder.OpenComponent<EgMultiToggleButton>(80);
            builder.AddAttribute(81, "Data", AvailablePageSizes);
            builder.AddAttribute(82, "Label", "ΑΝΑ ΣΕΛΙΔΑ");
            builder.AddAttribute(83, "SelectionChanged", EventCallback.Factory.Create<EgMultiToggleButtonEventArgs>(this,
                async ps => await PageSizeChanged(ps)));
            builder.CloseComponent();

            // Closes card-body, then card, then section, matching the order they were opened.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// The order of columns here is their order on screen. Each Field is a DTO property name
        /// written as a string, so renaming a property means changing the string here too.
        /// </summary>
        private void BuildGridColumns(RenderTreeBuilder columns)
        {
            columns.OpenComponent<GridColumn>(25);
            columns.AddAttribute(26, "Title", "Περιγραφή");
            columns.AddAttribute(27, "Field", "Perigrafi");
            columns.CloseComponent();
            columns.AddMarkupContent(28, "\r\n                    ");

            columns.OpenComponent<GridColumn>(29);
            columns.AddAttribute(30, "Title", "Κωδ. Συστηματος");
            columns.AddAttribute(31, "Field", "CodeSistimatos");
            columns.CloseComponent();
            columns.AddMarkupContent(32, "\r\n                    ");

            columns.OpenComponent<GridColumn>(33);
            columns.AddAttribute(34, "Title", "Τερματικο Id Άλλης Βάσης");
            columns.AddAttribute(35, "Field", "AllisVasisTermatikoId");
            columns.CloseComponent();
            columns.AddMarkupContent(36, "\r\n                    ");

            columns.OpenComponent<GridColumn>(37);
            columns.AddAttribute(38, "Title", "Συντεταγμένες Τοποθεσίας");
            columns.AddAttribute(39, "Field", "Location");
            columns.CloseComponent();
            columns.AddMarkupContent(40, "\r\n                    ");

            columns.OpenComponent<GridColumn>(41);
            columns.AddAttribute(42, "Title", "Άντληση Χτυπημάτων");
            columns.AddAttribute(43, "Field", "IsAntlisiChtypimatonEnabled");
            // Shows a green check or a red cross instead of the raw boolean. The value is read
            // from the row object the grid passes as context.
            columns.AddAttribute(44, "Template", (RenderFragment<object>)(context => cell =>
            {
                if ((context as TermatikoOrometrisisDto).IsAntlisiChtypimatonEnabled)
                {
                    cell.AddMarkupContent(45, "<div class=\"text-center\"><i class=\"fas fa-check-circle text-success\"></i></div>");
                    return;
                }
                cell.AddMarkupContent(46, "<div class=\"text-center\"><i class=\"fas fa-times-circle text-danger\"></i></div>");
            }));
            columns.CloseComponent();
            columns.AddMarkupContent(47, "\r\n                    ");

            // Edit and Delete have no ShowInEdit, so they appear on rows in view mode. Save and
            // Cancel set ShowInEdit and appear only on the row being edited.
            columns.OpenComponent<GridCommandColumn>(48);
            columns.AddAttribute(49, "Width", "100px");
            columns.AddAttribute(50, "ChildContent", (RenderFragment<object>)(context => buttons =>
            {
                buttons.OpenComponent<GridCommandButton>(51);
                buttons.AddAttribute(52, "Command", "Save");
                buttons.AddAttribute(53, "Icon", FontIcon.Save);
                buttons.AddAttribute(54, "ShowInEdit", true);
                buttons.AddAttribute(55, "ChildContent", (RenderFragment)(text =>
                    text.AddMarkupContent(56, "Ενημέρωση")));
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
                buttons.AddAttribute(70, "ChildContent", (RenderFragment)(text =>
                    text.AddMarkupContent(71, "Ακύρωση")));
                buttons.CloseComponent();
            }));
            columns.CloseComponent();
        }
}

/*
 * A Blazor page that builds its markup by hand in BuildRenderTree and gathers one bulk request to
 * be sent through MazikesEnergiesHttpService. The user picks rows of ErgazomenosProsopikoListDto
 * in a modal ErgazomenosList, sets shared parameters and an optional file in a
 * LiksiParatasiSimvasis tab, and can override the parameters per row in a second modal.
 * SelectedErgazomenoi, RequestDto, EggrafoPair and Errors are shared by the render code and the
 * handlers, and every handler ends with StateHasChanged so the markup follows them. On submit, a
 * non-empty error response keeps only the failing rows, an empty response clears everything and
 * shows a success toast, and a null response changes nothing.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi.Utilities;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ergazomenos;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Sotsera.Blazor.Toaster;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi.MazikesEnergies;

[Route("/Diaxeirisi/MazikesEnergeiesMisthodosia/MazikiParatasiErgazomenon")]
[Layout(typeof(LayoutChooser))]
public class MazikiParatasiErgazomenou : ComponentBase
{
    [Inject] public MazikesEnergiesHttpService MazikesEnergiesHttpService { get; set; }
    [Inject] public IToaster Toaster { get; set; }

    /// <summary>
    /// Null until the first selection or removal, which set it to an empty list; OnActionClicked
    /// sets it to the server's error list. The ErrorList block renders only when it is non-null and
    /// has at least one entry.
    /// </summary>
    public List<MazikiEnergeiaErrorDto> Errors { get; set; }

    /// <summary>
    /// Holds the last file reported by the shared-parameters tab, and a newer file replaces it. On
    /// submit the Key is attached to the request only when non-null, and the Value is sent as the
    /// stream contents.
    /// </summary>
    public Pair<ErgazomenosEggrafoListDto, List<TaldevelStreamContent>> EggrafoPair { get; set; } = new();

    /// <summary>
    /// Bound to IsOpen of the selection modal; the Add button sets it, and a completed selection or
    /// ModalClosed clears it.
    /// </summary>
    public bool IsErgazomenoiModalOpen { get; set; }

    /// <summary>
    /// The lists start empty so the FirstOrDefault, Remove and Add calls in the handlers never run
    /// on null. ErgazomenoiRequest holds per-row overrides keyed by ErgazomenosId, and
    /// OnErgazomenosParatasiRequestChange keeps at most one per id.
    /// </summary>
    public MazikiParatasiErgazomenonRequestDto RequestDto { get; set; } = new()
    {
        ErgazomenoiGiaParatasi = new List<int>(),
        GenericParatasiRequest = new ParatasiErgazomenouRequestDto(),
        ErgazomenoiRequest = new List<ParatasiErgazomenouRequestDto>()
    };
    /// <summary>
    /// Doubles as the open flag of the edit modal: non-null opens it, and setting it to null closes
    /// it.
    /// </summary>
    public ParatasiErgazomenouRequestDto EditErgazomenosRequestDto { get; set; }
    public List<ErgazomenosProsopikoListDto> SelectedErgazomenoi { get; set; } = new();
    /// <summary>
    /// Filled by the reference capture when the grid renders, so it stays null until then; removal
    /// handlers call Rebind on it because they mutate the list the grid is bound to.
    /// </summary>
    public TelerikGrid<ErgazomenosProsopikoListDto> Grid;

    /// <summary>
    /// The sequence numbers are fixed literals that the diffing uses to match frames between
    /// renders, so new frames need unused numbers, and existing numbers should not be shuffled
    /// between conditional branches.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "card");
        builder.AddMarkupContent(2, "<div class=\"card-header gradient-header py-1 d-flex flex-row\"><h4 class=\"card-title py-1 my-auto mr-auto\">Μαζική Παράταση Εργαζομένων</h4></div>\r\n    ");
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "card-body");
        builder.AddMarkupContent(5, "<div class=\"alert alert-info mb-2\"><p class=\"mb-1\">Αν υπάρξει σφάλμα κατα την εκτέλεση της ενέργειας θα μείνουν επιλεγμένοι στην λίστα μόνο οι εργαζόμενοι για τους οποίους υπάρχει σφάλμα.</p>\r\n            <p class=\"mb-0\">Οι εργαζόμενοι για τους οποίους η ενέργεια εκτελέστηκε με επιτυχία θα αφαιρεθούν απο τους επιλεγμένους εργαζομένους.</p></div>\r\n        ");
        // Two tabs: the first lists and edits the selected rows, and the second edits the shared
        // RequestDto.GenericParatasiRequest.
        builder.OpenComponent<TelerikTabStrip>(6);
        builder.AddAttribute(7, "ChildContent", (RenderFragment)(tabs =>
        {
            tabs.OpenComponent<TabStripTab>(8);
            tabs.AddAttribute(9, "Title", "Επιλογή Εργαζομένων");
            tabs.AddAttribute(10, "ChildContent", (RenderFragment)RenderErgazomenoiTab);
            tabs.CloseComponent();
            tabs.AddMarkupContent(93, "\r\n            ");
            tabs.OpenComponent<TabStripTab>(94);
            tabs.AddAttribute(95, "Title", "Παράμετροι Παράτασης");
            tabs.AddAttribute(96, "ChildContent", (RenderFragment)(tab =>
            {
                tab.OpenComponent<LiksiParatasiSimvasis>(97);
                tab.AddAttribute(98, "ErgazomenosId", 0);
                tab.AddAttribute(99, "IsLiksiSimvasis", false);
                tab.AddAttribute(100, "IsFileUploadEnabled", true);
                tab.AddAttribute(101, "IsInMazikiEnergeia", true);
                tab.AddAttribute(102, "ShowReturnButton", false);
                // The same GenericParatasiRequest object is passed as both Request and Model, so
                // changes the child makes to that object are already inside RequestDto when the
                // submit button is pressed, without any callback.
                tab.AddAttribute(103, "Request", RequestDto.GenericParatasiRequest);
                tab.AddAttribute(104, "Model", RequestDto.GenericParatasiRequest);
                // Only the most recent pair is kept, so adding a second file replaces the first
                // rather than appending to it.
                tab.AddAttribute(105, "OnAddFileClicked", EventCallback.Factory.Create<Pair<ErgazomenosEggrafoListDto, List<TaldevelStreamContent>>>(this, pair => EggrafoPair = pair));
                tab.CloseComponent();
            }));
            tabs.CloseComponent();
        }));
        builder.CloseComponent();
        if (Errors != null && Errors.Any())
        {
            builder.OpenElement(106, "div");
            builder.AddAttribute(107, "class", "col-12 mt-2 mb-1");
            builder.OpenComponent<ErrorList>(108);
            builder.AddAttribute(109, "Errors", Errors);
            builder.CloseComponent();
            builder.CloseElement();
        }
        builder.OpenElement(110, "div");
        builder.AddAttribute(111, "class", "col-md-12 d-flex flex-column justify-content-center align-items-center");
        builder.OpenElement(112, "button");
        builder.AddAttribute(113, "type", "button");
        builder.AddAttribute(114, "class", "mt-2 btn btn-primary");
        // Runs the whole submit flow in OnActionClicked.
        builder.AddAttribute(115, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnActionClicked));
        builder.AddMarkupContent(116, "Παράταση Εργαζομένων");
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(117, "\r\n\r\n");

        builder.OpenComponent<Modal>(118);
        builder.AddAttribute(119, "FixedWidth", "95%");
        builder.AddAttribute(120, "FixedHeight", "95%");
        builder.AddAttribute(121, "IsOpen", IsErgazomenoiModalOpen);
        // Resetting the flag on close matters because IsOpen is re-read on every render, so the
        // modal would reopen otherwise.
        builder.AddAttribute(122, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => IsErgazomenoiModalOpen = false));
        builder.AddAttribute(123, "ChildContent", (RenderFragment)(modal =>
        {
            modal.OpenComponent<ErgazomenosList>(124);
            modal.AddAttribute(125, "Mode", (ErgazomenosListMode?)ErgazomenosListMode.Select);
            modal.AddAttribute(126, "ShowReportsAndActions", false);
            // The list from the modal replaces the current selection instead of being merged with
            // it.
            modal.AddAttribute(127, "ErgazomenoiSelectionCompleted", EventCallback.Factory.Create<List<ErgazomenosProsopikoListDto>>(this, selectedErg => OnSelectedErgazomenoiChanged(selectedErg)));
            modal.AddAttribute(128, "SelectAdditionalFiltersByDefault", false);
            modal.CloseComponent();
        }));
        builder.CloseComponent();
        builder.AddMarkupContent(129, "\r\n\r\n");

        builder.OpenComponent<Modal>(130);
        builder.AddAttribute(131, "FixedWidth", "50%");
        builder.AddAttribute(132, "FixedHeight", "50%");
        // Opening follows from EditErgazomenosRequestDto being non-null, and OpendEditErgazomenou
        // sets that value before the content below reads its ErgazomenosId.
        builder.AddAttribute(133, "IsOpen", EditErgazomenosRequestDto != null);
        builder.AddAttribute(134, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => EditErgazomenosRequestDto = null));
        builder.AddAttribute(135, "ChildContent", (RenderFragment)(modal =>
        {
            modal.OpenComponent<LiksiParatasiSimvasis>(136);
            modal.AddAttribute(137, "ErgazomenosId", EditErgazomenosRequestDto.ErgazomenosId);
            modal.AddAttribute(138, "Request", EditErgazomenosRequestDto);
            modal.AddAttribute(139, "IsLiksiSimvasis", false);
            modal.AddAttribute(140, "IsFileUploadEnabled", false);
            modal.AddAttribute(141, "IsInMazikiEnergeia", true);
            modal.AddAttribute(142, "ShowReturnButton", true);
            // A saved change comes back through this callback, which stores it in
            // RequestDto.ErgazomenoiRequest and closes the modal.
            modal.AddAttribute(143, "OnParatasiRequestChanged", EventCallback.Factory.Create<ParatasiErgazomenouRequestDto>(this, OnErgazomenosParatasiRequestChange));
            modal.CloseComponent();
        }));
        builder.CloseComponent();
    }

    private void RenderErgazomenoiTab(RenderTreeBuilder tab)
    {
        tab.OpenElement(11, "div");
        tab.AddAttribute(12, "class", "d-flex align-items-center justify-content-end w-100");
        tab.OpenElement(13, "button");
        tab.AddAttribute(14, "class", "btn btn-primary btn my-2 text-uppercase");
        tab.AddAttribute(15, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => IsErgazomenoiModalOpen = true));
        tab.AddMarkupContent(16, "\r\n                        Προσθήκη Εργαζομένων\r\n                    ");
        tab.CloseElement();
        // The remove-all button appears only when at least one row is selected.
        if (SelectedErgazomenoi != null && SelectedErgazomenoi.Any())
        {
            tab.OpenElement(17, "button");
            tab.AddAttribute(18, "class", "btn btn-danger btn ml-2 my-2 text-uppercase");
            tab.AddAttribute(19, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, RemoveAllErgazomenous));
            tab.AddMarkupContent(20, "\r\n                            Αφαίρεση Όλων των Εργαζομένων\r\n                        ");
            tab.CloseElement();
        }
        tab.CloseElement();
        // An empty, non-null list still renders the grid with no rows, so the warning branch below
        // is reached only when SelectedErgazomenoi is null.
        if (SelectedErgazomenoi != null)
        {
            tab.OpenComponent<TelerikGrid<ErgazomenosProsopikoListDto>>(21);
            tab.AddAttribute(22, "Data", SelectedErgazomenoi);
            tab.AddAttribute(23, "Pageable", true);
            tab.AddAttribute(24, "Sortable", true);
            tab.AddAttribute(25, "Resizable", true);
            tab.AddAttribute(26, "Reorderable", true);
            tab.AddAttribute(27, "PageSize", 10);
            tab.AddAttribute(28, "GridColumns", (RenderFragment)RenderErgazomenoiColumns);
            // Stores the grid instance so RemoveErgazomeno and RemoveAllErgazomenous can call
            // Rebind.
            tab.AddComponentReferenceCapture(91, grid => Grid = (TelerikGrid<ErgazomenosProsopikoListDto>)grid);
            tab.CloseComponent();
        }
        else if (SelectedErgazomenoi == null || !SelectedErgazomenoi.Any())
        {
            tab.AddMarkupContent(92, "<div class=\"alert alert-warning\">\r\n                        Δεν έχετε επιλέξει Εργαζομένους.\r\n                    </div>");
        }
    }

    private void RenderErgazomenoiColumns(RenderTreeBuilder columns)
    {
        columns.OpenComponent<GridColumn>(29);
        columns.AddAttribute(30, "Field", "Katastasi");
        columns.AddAttribute(31, "Title", "Κατάσταση");
        columns.AddAttribute(32, "Width", "100px");
        // The grid passes each row as object, so the template casts it back to
        // ErgazomenosProsopikoListDto before reading its fields.
        columns.AddAttribute(33, "Template", (RenderFragment<object>)(context => cell =>
        {
            var ergazomenos = context as ErgazomenosProsopikoListDto;
            cell.OpenElement(34, "div");
            cell.AddAttribute(35, "class", "d-flex align-items-center justify-content-center");
            // Only KatastasiErgazomenou.Energos gets the success icon; every other value shows the
            // danger icon.
            if (ergazomenos.Katastasi == KatastasiErgazomenou.Energos)
            {
                cell.AddMarkupContent(36, "<i class=\"far fa-check-circle text-success fa-lg\"></i>");
            }
            else
            {
                cell.AddMarkupContent(37, "<i class=\"far fa-times-circle text-danger fa-lg\"></i>");
            }
            cell.CloseElement();
        }));
        columns.CloseComponent();
        columns.AddMarkupContent(38, "\r\n                            ");

        columns.OpenComponent<GridColumn>(39);
        columns.AddAttribute(40, "Field", "Kodikos");
        columns.AddAttribute(41, "Title", "Κωδ.");
        columns.AddAttribute(42, "Width", "100px");
        columns.AddAttribute(43, "Template", (RenderFragment<object>)(context => cell =>
        {
            var ergazomenos = context as ErgazomenosProsopikoListDto;
            cell.OpenElement(44, "div");
            cell.AddAttribute(45, "class", "d-flex flex-column");
            cell.OpenElement(46, "span");
            cell.AddContent(47, ergazomenos.Kodikos);
            cell.CloseElement();
            // PaliosKodikos is shown only when it is not blank; for example, Kodikos "123" with
            // PaliosKodikos "45" renders two stacked spans, "123" and "(Π.Κ. 45)".
            if (!string.IsNullOrWhiteSpace(ergazomenos.PaliosKodikos))
            {
                cell.OpenElement(48, "span");
                cell.AddContent(49, "(Π.Κ. " + ergazomenos.PaliosKodikos + ")");
                cell.CloseElement();
            }
            cell.CloseElement();
        }));
        columns.CloseComponent();
        columns.AddMarkupContent(50, "\r\n                            ");

        columns.OpenComponent<GridColumn>(51);
        columns.AddAttribute(52, "Field", "Eponimo");
        columns.AddAttribute(53, "Title", "Επώνυμο");
        columns.AddAttribute(54, "Width", "150px");
        columns.CloseComponent();
        columns.AddMarkupContent(55, "\r\n                            ");

        columns.OpenComponent<GridColumn>(56);
        columns.AddAttribute(57, "Field", "Onoma");
        columns.AddAttribute(58, "Title", "Όνομα");
        columns.AddAttribute(59, "Width", "150px");
        columns.CloseComponent();
        columns.AddMarkupContent(60, "\r\n                            ");

        columns.OpenComponent<GridColumn>(61);
        columns.AddAttribute(62, "Field", "OnomaPatros");
        columns.AddAttribute(63, "Title", "Όνομα Πατέρα");
        columns.AddAttribute(64, "Width", "150px");
        columns.CloseComponent();
        columns.AddMarkupContent(65, "\r\n                            ");

        columns.OpenComponent<GridColumn>(66);
        columns.AddAttribute(67, "Field", "OnomaMitros");
        columns.AddAttribute(68, "Title", "Όνομα Μητέρας");
        columns.AddAttribute(69, "Width", "150px");
        columns.CloseComponent();
        columns.AddMarkupContent(70, "\r\n                            ");

        columns.OpenComponent<GridColumn>(71);
        columns.AddAttribute(72, "Field", "Afm");
        columns.AddAttribute(73, "Title", "Α.Φ.Μ.");
        columns.AddAttribute(74, "Width", "100px");
        columns.CloseComponent();
        columns.AddMarkupContent(75, "\r\n                            ");

        columns.OpenComponent<GridColumn>(76);
        columns.AddAttribute(77, "Field", "Id");
        columns.AddAttribute(78, "Title", "");
        columns.AddAttribute(79, "Width", "100px");
        // A locked column that holds the per-row edit and remove buttons; each closure captures
        // that row's Id.
        columns.AddAttribute(80, "Locked", true);
        columns.AddAttribute(81, "Template", (RenderFragment<object>)(context => cell =>
        {
            var item = context as ErgazomenosProsopikoListDto;
            cell.OpenElement(82, "button");
            cell.AddAttribute(83, "class", "my-0 mr-1 btn btn-sm btn-outline-info");
            cell.AddAttribute(84, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs e) => OpendEditErgazomenou(item.Id)));
            cell.AddMarkupContent(85, "<i class=\"fas fa-edit\"></i>");
            cell.CloseElement();
            cell.AddMarkupContent(86, "\r\n\r\n                                    ");
            cell.OpenElement(87, "button");
            cell.AddAttribute(88, "class", "my-0 btn btn-sm btn-outline-danger");
            cell.AddAttribute(89, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs e) => RemoveErgazomeno(item.Id)));
            cell.AddMarkupContent(90, "<i class=\"fas fa-trash-alt\"></i>");
            cell.CloseElement();
        }));
        columns.CloseComponent();
    }

    protected override void OnInitialized()
    {
        StateHasChanged();
    }

    /// <summary>
    /// Clears Errors because a new selection makes the earlier error list stale. Entries already in
    /// RequestDto.ErgazomenoiRequest are left as they are.
    /// </summary>
    private void OnSelectedErgazomenoiChanged(List<ErgazomenosProsopikoListDto> ergazomenoiList)
    {
        SelectedErgazomenoi = ergazomenoiList;
        Errors = new List<MazikiEnergeiaErrorDto>();
        IsErgazomenoiModalOpen = false;
        StateHasChanged();
    }

    /// <summary>
    /// Reuses the stored override when one exists, so the modal edits that same object. Otherwise
    /// it builds a fresh one with only ErgazomenosId set, which is added to the list only if the
    /// child later reports a change.
    /// </summary>
    private void OpendEditErgazomenou(int ergId)
    {
        var existingEditDto = RequestDto.ErgazomenoiRequest.FirstOrDefault(e => e.ErgazomenosId == ergId);
        if (existingEditDto == null)
        {
            existingEditDto = new()
            {
                ErgazomenosId = ergId
            };
        }
        EditErgazomenosRequestDto = existingEditDto;
        StateHasChanged();
    }

    /// <summary>
    /// Replace-or-add keeps one entry per ErgazomenosId. For example, if the list holds an entry
    /// for id 7 and a request for 7 arrives, the old entry is removed and the new one appended, so
    /// the count stays the same.
    /// </summary>
    private void OnErgazomenosParatasiRequestChange(ParatasiErgazomenouRequestDto req)
    {
        var modifiedDto = RequestDto.ErgazomenoiRequest.FirstOrDefault(x => x.ErgazomenosId == req.ErgazomenosId);
        if (modifiedDto != null)
        {
            RequestDto.ErgazomenoiRequest.Remove(modifiedDto);
        }
        RequestDto.ErgazomenoiRequest.Add(req);
        EditErgazomenosRequestDto = null;
        StateHasChanged();
    }

    /// <summary>
    /// Removes the row from both the selection and the per-row overrides; if either lookup finds
    /// nothing, List.Remove receives null and simply returns false. Rebind is needed because the
    /// list the grid is bound to was mutated in place rather than replaced.
    /// </summary>
    private void RemoveErgazomeno(int ergId)
    {
        Errors = new List<MazikiEnergeiaErrorDto>();
        SelectedErgazomenoi.Remove(SelectedErgazomenoi.FirstOrDefault(e => e.Id == ergId));
        RequestDto.ErgazomenoiRequest.Remove(RequestDto.ErgazomenoiRequest.FirstOrDefault(e => e.ErgazomenosId == ergId));
        Grid?.Rebind();
        StateHasChanged();
    }

    /// <summary>
    /// Replaces all three lists with new empty ones and clears Errors. GenericParatasiRequest and
    /// EggrafoPair keep their values.
    /// </summary>
    private void RemoveAllErgazomenous()
    {
        Errors = new List<MazikiEnergeiaErrorDto>();
        SelectedErgazomenoi = new List<ErgazomenosProsopikoListDto>();
        RequestDto.ErgazomenoiGiaParatasi = new List<int>();
        RequestDto.ErgazomenoiRequest = new List<ParatasiErgazomenouRequestDto>();
        Grid?.Rebind();

        StateHasChanged();

    }

    private async Task OnActionClicked()
    {

        // The id list is rebuilt from the current selection at click time, so any earlier contents
        // of ErgazomenoiGiaParatasi are overwritten.
        RequestDto.ErgazomenoiGiaParatasi = SelectedErgazomenoi.Select(se => se.Id).ToList();
        if (EggrafoPair.Key != null)
        {
            RequestDto.ErgazomenosEggrafoList = new List<ErgazomenosEggrafoListDto> { EggrafoPair.Key };
        }

        // A missing file list is replaced by an empty one, so the service always receives a
        // non-null collection.
        var response = await MazikesEnergiesHttpService.MazikiParatasiErgazomenon(RequestDto, EggrafoPair.Value ?? new List<TaldevelStreamContent>());
        // A non-empty response is treated as a list of per-row errors. Each of the three lists is
        // filtered to the ids that appear in it; for example, with rows 1, 2 and 3 selected and
        // one error for 2, only row 2 stays in the selection, the id list and the overrides.
        if (response != null && response.Any())
        {
            Errors = response;

            RequestDto.ErgazomenoiGiaParatasi = RequestDto.ErgazomenoiGiaParatasi.Where(e => Errors.Any(err => err.ErgazomenosId == e)).ToList();
            RequestDto.ErgazomenoiRequest = RequestDto.ErgazomenoiRequest.Where(e => Errors.Any(err => err.ErgazomenosId == e.ErgazomenosId)).ToList();

            SelectedErgazomenoi = SelectedErgazomenoi.ToList().Where(e => Errors.Any(er => er.ErgazomenosId == e.Id)).ToList();
        }
        else if (response != null)
        {
            RemoveAllErgazomenous();
            Toaster.Success("Η ενέργεια ολοκληρώθηκε με επιτυχία");

        }

        StateHasChanged();
    }
}

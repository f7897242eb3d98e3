/*
 * Loads one employee calculation record by the id parameter and lets the user edit it through
 * modals, saving the whole record back through the HTTP service. On start it fetches the record,
 * then the history entry for its payroll type at its start date, then picks the calendar month.
 * Edits made in special-form modals go onto the selected item and are gathered in EditedStoicheia,
 * one entry per item. The calendar modal edits day lists inside Model, and closing it checks for
 * overlaps before totalling days and minutes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Sotsera.Blazor.Toaster;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Anadromika;

[Layout(typeof(LayoutChooser))]
[Authorize]
public partial class YpologismosAnadromikouErgazomenos
{
    /// <summary>
    /// Used for the history lookup at start and for the special-form calculation of the Astheneies
    /// data.
    /// </summary>
    [Inject]
    public YpologismosMisthodosiasHttpService YpologismosMisthodosiasHttpservice { get; set; }

    /// <summary>
    /// Used to load the record at start and to update it on save.
    /// </summary>
    [Inject]
    public AnadromikaHttpService AnadromikaHttpService { get; set; }

    [Inject]
    public IToaster Toaster { get; set; }

    /// <summary>
    /// Id sent to GetAnadromikoErgazomenosYpologismosById when the component initialises.
    /// </summary>
    [Parameter]
    public int AnadromikoErgazomenosYpologismosId { get; set; }

    /// <summary>
    /// Set by the parent and required by IsEditable along with the record's state.
    /// </summary>
    [Parameter]
    public bool IsAnadromikoEditable { get; set; }

    /// <summary>
    /// True only while OnSaveClicked awaits the update call.
    /// </summary>
    public bool IsLoading { get; set; }
    /// <summary>
    /// Stays null when the lookup returns null. OnInitializedAsync then stops early, and the
    /// handlers below read Model directly, so they assume a loaded record.
    /// </summary>
    public AnadromikoErgazomenosYpologismosDto Model { get; set; }
    public EidosMisthodosiasIstorikoDto EidosMisthodosiasIstoriko { get; set; }

    /// <summary>
    /// Cleared by OnImeresAsfalisisChanged once the user has changed the value.
    /// </summary>
    public bool IsImeresAsfalisisEditable { get; set; }

    /// <summary>
    /// True only when the record is loaded, its Katastasi is not EcheiYpologistei and the parent
    /// allows editing. For example, with IsAnadromikoEditable true but Katastasi equal to
    /// EcheiYpologistei, the result is false.
    /// </summary>
    public bool IsEditable => Model != null && 
                                Model.Katastasi != KatastasiYpologismouArnadromikonErgazomenou.EcheiYpologistei &&
                                IsAnadromikoEditable;

    /// <summary>
    /// The edit-form and special-form flags are flipped rather than set, so every open call must be
    /// paired with its close call to keep the flag in step.
    /// </summary>
    public bool IsEidikiFormaModalOpen { get; set; }
    public bool IsEditFormaModalOpen { get; set; }
    public bool IsAstheneiaModalOpen { get; set; }
    public bool IsCalendarModalOpen { get; set; }

    /// <summary>
    /// At most one of these is true while the calendar is open. CloseCalendarModal reads them to
    /// decide which totals to recompute.
    /// </summary>
    public bool CalendarModalEditsApousia { get; set; }
    public bool CalendarModalEditsApergia { get; set; }
    /// <summary>
    /// Month the calendar starts on. It is the first day of the record's payroll month, or the
    /// current time when no month is set.
    /// </summary>
    public DateTime CalendarDate { get; set; }
    /// <summary>
    /// Holds the same list instance as Model.DedomenaApergion or Model.DedomenaApousion, so changes
    /// made in the modal land directly in Model.
    /// </summary>
    public List<SelectedDayDto> SelectedDays { get; set; }

    /// <summary>
    /// Items changed through special forms. Each change handler removes the earlier entry for the
    /// same item before appending, and ClearEidikiFormaModal empties the whole list.
    /// </summary>
    public List<AnadromikoErgazomenosStoicheioExtendedDto> EditedStoicheia { get; set; } = new List<AnadromikoErgazomenosStoicheioExtendedDto>();

    /// <summary>
    /// Item whose modal is open. It is set by the open methods and set to null on close, and the
    /// change handlers cast its form data.
    /// </summary>
    public AnadromikoErgazomenosStoicheioExtendedDto SelectedYpologismenoStoicheioAnadromikou { get; set; }

    protected override async Task OnInitializedAsync()
    {
        var anadromikoErgazomenosYpologismosDbResponse = await AnadromikaHttpService.GetAnadromikoErgazomenosYpologismosById(AnadromikoErgazomenosYpologismosId);
        if (anadromikoErgazomenosYpologismosDbResponse != null)
        {
            Model = anadromikoErgazomenosYpologismosDbResponse;
        }

        // A missing record leaves the history and calendar date unset.
        if (Model == null)
        {
            return;
        }

        // The history is taken at the record's ImerominiaApo, not at today's date.
        EidosMisthodosiasIstoriko = await YpologismosMisthodosiasHttpservice.GetIstorikoOnDate(Model.YpologismosMisthodosiasEidosMisthodosiasId, Model.ImerominiaApo);

        // Example: year Y with month 5 gives day 1 of month 5 of year Y.
        if (Model.YpologismosMisthodosiasMinas.HasValue)
        {
            CalendarDate = new DateTime(Model.YpologismosMisthodosiasEtos, Model.YpologismosMisthodosiasMinas.Value, 1);
        }
        else
        {
            CalendarDate = DateTime.Now;
        }

        // Re-renders once the awaited loads have filled the properties.
        StateHasChanged();
    }

    /// <summary>
    /// Sends the whole Model. A null response keeps the local Model, and any other response
    /// replaces it.
    /// </summary>
    public async Task OnSaveClicked() 
    {
        IsLoading = true;

        var updateResponse = await AnadromikaHttpService.UpdateAnadromikoErgazomenosYpologismos(Model);
        if (updateResponse != null)
        {
            Model = updateResponse;
        }

        IsLoading = false;
    }

    /// <summary>
    /// Builds a special-form request for Astheneies, passing the modal's data as a JSON string and
    /// the record's own period and contract. Only DedomenaFormasAstheneias is copied back from the
    /// result, and then the whole record is saved.
    /// </summary>
    public async Task OnCalculateAstheniaClicked(DedomenaFormasAstheneiasDto dedomenaFormasAstheneias) 
    {
        var ypologismosRequestModel = new ProxeirosYpologismosMisthodosiasByDedomenaFormasRequestDto()
        {
            EidosMisthodosiasId = Model.YpologismosMisthodosiasEidosMisthodosiasId,
            SymvasiIdForYpologismo = Model.SymvasiId,
            EidikiFormaYpologismou = EidikiFormaYpologismou.Astheneies,
            DedomenasEidikisFormasYpologismou = JsonSerializer.Serialize(dedomenaFormasAstheneias),
            ImerominiaApoYpologismou = Model.ImerominiaApo,
            ImerominiaEosYpologismou = Model.ImerominiaEos
        };

        var ypologismosResult = await YpologismosMisthodosiasHttpservice.YpologismosByEidikiForma(ypologismosRequestModel);
        if (ypologismosResult != null)
        {
            Model.DedomenaFormasAstheneias = ypologismosResult.DedomenaFormasAstheneias;

            // Persists the recalculated data. On a null result nothing is saved.
            await OnSaveClicked();
        }

        StateHasChanged();
    }

    /// <summary>
    /// Flags the value as user-edited and locks the field again until it is reopened.
    /// </summary>
    private void OnImeresAsfalisisChanged()
    {
        Model.IsImeresAsfalisisUserEdited = true;
        IsImeresAsfalisisEditable = false;
        StateHasChanged();
    }

    /// <summary>
    /// Guarantees non-null form data and a non-null item list so the modal can bind to them. New
    /// data starts with MisoImeromisthio.
    /// </summary>
    private void OpenApodochesAstheneiasFormaModal()
    {
        if (Model.DedomenaFormasAstheneias == null)
        {
            Model.DedomenaFormasAstheneias = new DedomenaFormasAstheneiasDto(AstheneiaTroposPerikopisImeromisthiou.MisoImeromisthio)
            {
                StoicheiaMisthodosiasAstheneias = new List<YpologismenoStoicheioMisthodosiasExtendedDto>()
            };
        }
        else if (Model.DedomenaFormasAstheneias.StoicheiaMisthodosiasAstheneias == null)
        {
            Model.DedomenaFormasAstheneias.StoicheiaMisthodosiasAstheneias = new List<YpologismenoStoicheioMisthodosiasExtendedDto>();
        }

        IsAstheneiaModalOpen = true;
    }

    /// <summary>
    /// Recalculation and save run only when IsEditable, and they are awaited before the modal
    /// closes. A read-only record closes without changes.
    /// </summary>
    private async Task CloseApodochesAstheneiasFormaModal()
    {
        if (IsEditable)
        {
            await OnCalculateAstheniaClicked(Model.DedomenaFormasAstheneias);
        }

        IsAstheneiaModalOpen = false;
        StateHasChanged();
    }

    /// <summary>
    /// Passing the item both selects it and toggles the flag, so a second call closes the modal
    /// while keeping the selection.
    /// </summary>
    public void OpenStoicheioEditModal(AnadromikoErgazomenosStoicheioExtendedDto ypologismenoStoicheioAnadromikou)
    {
        SelectedYpologismenoStoicheioAnadromikou = ypologismenoStoicheioAnadromikou;
        IsEditFormaModalOpen = !IsEditFormaModalOpen;
        StateHasChanged();
    }

    public void CloseStoicheioEditModal()
    {
        SelectedYpologismenoStoicheioAnadromikou = null;
        IsEditFormaModalOpen = !IsEditFormaModalOpen;
        StateHasChanged();
    }

    public void OpenEidikiFormaModal(AnadromikoErgazomenosStoicheioExtendedDto ypologismenoStoicheioAnadromikou)
    {
        SelectedYpologismenoStoicheioAnadromikou = ypologismenoStoicheioAnadromikou;
        IsEidikiFormaModalOpen = !IsEidikiFormaModalOpen;
        StateHasChanged();
    }

    /// <summary>
    /// Zeroes overtime minutes or hourly work minutes in place on the selected item, leaving other
    /// form types unchanged. It then discards every pending edit, not only this item's edits,
    /// before closing.
    /// </summary>
    public void ClearEidikiFormaModal()
    {
        if (SelectedYpologismenoStoicheioAnadromikou.DedomenaEidikisFormasYpologismou is DedomenaFormasYpologismouYperoriasDto dedomenaYperorias)
        {
            dedomenaYperorias.YpologismoiYperorias.ForEach(x => x.LeptaYperorias = 0);
        }
        else if (SelectedYpologismenoStoicheioAnadromikou.DedomenaEidikisFormasYpologismou is DedomenaFormasYpologismouOromisthionDto dedomenaOromisthion)
        {
            dedomenaOromisthion.AnalisiOronErgasias.ForEach(x => x.LeptaErgasias = 0);
        }

        EditedStoicheia = new List<AnadromikoErgazomenosStoicheioExtendedDto>();
        SelectedYpologismenoStoicheioAnadromikou = null;
        IsEidikiFormaModalOpen = !IsEidikiFormaModalOpen;
        StateHasChanged();
    }

    /// <summary>
    /// Re-renders only for editable records whose form data is not DedomenaFormasYpologismouForou.
    /// The selection is cleared in every case, and the id argument is not read.
    /// </summary>
    public void CloseEidikiFormaModal(int ypologismosMisthodosiasErgazomenosId)
    {
        IsEidikiFormaModalOpen = !IsEidikiFormaModalOpen;

        if (IsEditable && !(SelectedYpologismenoStoicheioAnadromikou.DedomenaEidikisFormasYpologismou is DedomenaFormasYpologismouForou))
        {
            StateHasChanged();
        }

        SelectedYpologismenoStoicheioAnadromikou = null;
    }

    /// <summary>
    /// Replaces the overtime calculations on the selected item; the cast throws if its form data is
    /// another type. The existing entry is found by Id for saved items, or by field match for
    /// unsaved ones (Id 0).
    /// </summary>
    public void OnYpologismoiYperoriasChanged(List<YpologismosYperoriasListDto> ypologismosYperorias)
    {
        var selected = SelectedYpologismenoStoicheioAnadromikou;
        ((DedomenaFormasYpologismouYperoriasDto)selected.DedomenaEidikisFormasYpologismou).YpologismoiYperorias = ypologismosYperorias;

        var existing = EditedStoicheia.FirstOrDefault(x => x.Id != 0 && x.Id == selected.Id);
        if (existing == null)
        {
            // The overtime key also compares SymvasiStoicheioMisthodosiasId, with null treated as
            // 0, so null and 0 match each other. Dates are compared without time of day.
            existing = EditedStoicheia.FirstOrDefault(x =>
                x.Id == 0 &&
                x.EidosSymvasisStoicheioMisthodosiasId == selected.EidosSymvasisStoicheioMisthodosiasId &&
                (x.SymvasiStoicheioMisthodosiasId ?? 0) == (selected.SymvasiStoicheioMisthodosiasId ?? 0) &&
                x.ImerominiaApo.Date == selected.ImerominiaApo.Date &&
                x.ImerominiaEos.Date == selected.ImerominiaEos.Date);
        }

        if (existing != null)
        {
            EditedStoicheia.Remove(existing);
        }
        EditedStoicheia.Add(selected);

        StateHasChanged();
    }

    public void OnYpologismoiImeromisthionChanged(List<SelectedDayDto> imeresErgasias)
    {
        var selected = SelectedYpologismenoStoicheioAnadromikou;
        ((DedomenaFormasYpologismouImeromisthionDto)selected.DedomenaEidikisFormasYpologismou).ImeresErgasias = imeresErgasias;

        var existing = EditedStoicheia.FirstOrDefault(x => x.Id != 0 && x.Id == selected.Id);
        if (existing == null)
        {
            // Unlike the overtime handler, this key omits SymvasiStoicheioMisthodosiasId.
            existing = EditedStoicheia.FirstOrDefault(x =>
                x.Id == 0 &&
                x.EidosSymvasisStoicheioMisthodosiasId == selected.EidosSymvasisStoicheioMisthodosiasId &&
                x.ImerominiaApo.Date == selected.ImerominiaApo.Date &&
                x.ImerominiaEos.Date == selected.ImerominiaEos.Date);
        }

        if (existing != null)
        {
            EditedStoicheia.Remove(existing);
        }
        EditedStoicheia.Add(selected);

        StateHasChanged();
    }

    public void OnYpologismoiOromisthionChanged(List<ImeraOromisthiouDto> imeresOrimisthiou)
    {
        var selected = SelectedYpologismenoStoicheioAnadromikou;
        ((DedomenaFormasYpologismouOromisthionDto)selected.DedomenaEidikisFormasYpologismou).AnalisiOronErgasias = imeresOrimisthiou;

        var existing = EditedStoicheia.FirstOrDefault(x => x.Id != 0 && x.Id == selected.Id);
        if (existing == null)
        {
            existing = EditedStoicheia.FirstOrDefault(x =>
                x.Id == 0 &&
                x.EidosSymvasisStoicheioMisthodosiasId == selected.EidosSymvasisStoicheioMisthodosiasId &&
                x.ImerominiaApo.Date == selected.ImerominiaApo.Date &&
                x.ImerominiaEos.Date == selected.ImerominiaEos.Date);
        }

        if (existing != null)
        {
            EditedStoicheia.Remove(existing);
        }
        EditedStoicheia.Add(selected);

        StateHasChanged();
    }

    public void OnDedomenaFormasAnalisisChanged(DedomenaFormasAnalysisBaseDto DedomenaDto)
    {
        var selected = SelectedYpologismenoStoicheioAnadromikou;

        // The same two-step lookup as the handlers above, joined with ??. The Id match wins
        // whenever one exists.
        var existing = EditedStoicheia.FirstOrDefault(x => x.Id != 0 && x.Id == selected.Id)
            ?? EditedStoicheia.FirstOrDefault(x =>
                x.Id == 0 &&
                x.EidosSymvasisStoicheioMisthodosiasId == selected.EidosSymvasisStoicheioMisthodosiasId &&
                x.ImerominiaApo.Date == selected.ImerominiaApo.Date &&
                x.ImerominiaEos.Date == selected.ImerominiaEos.Date);

        // The as-cast yields null when the DTO is not the expected type, which overwrites the form
        // data with null. Items of any other FormaYpologismou keep their data but are still
        // recorded as edited.
        if (selected.FormaYpologismou == EidikiFormaYpologismou.FormaΑnalysis)
        {
            selected.DedomenaEidikisFormasYpologismou = DedomenaDto as DedomenaFormasAnalysisDto;
        }

        if (selected.FormaYpologismou == EidikiFormaYpologismou.Exoduxoi)
        {
            selected.DedomenaEidikisFormasYpologismou = DedomenaDto as DedomenaFormasExodonParastasis;
        }

        if (existing != null)
        {
            EditedStoicheia.Remove(existing);
        }
        EditedStoicheia.Add(selected);

        StateHasChanged();
    }

    /// <summary>
    /// Creates the list if missing so SelectedDays never points at null, and makes strikes the only
    /// list being edited.
    /// </summary>
    public void OpenCalendarModalForApergia()
    {
        if (Model.DedomenaApergion == null)
        {
            Model.DedomenaApergion = new List<SelectedDayDto>();
        }

        SelectedDays = Model.DedomenaApergion;
        CalendarModalEditsApergia = true;
        CalendarModalEditsApousia = false;
        IsCalendarModalOpen = true;
        StateHasChanged();
    }

    /// <summary>
    /// Mirrors OpenCalendarModalForApergia, with absences as the edited list.
    /// </summary>
    public void OpenCalendarModalForApousia()
    {
        if (Model.DedomenaApousion == null)
        {
            Model.DedomenaApousion = new List<SelectedDayDto>();
        }

        SelectedDays = Model.DedomenaApousion;
        CalendarModalEditsApergia = false;
        CalendarModalEditsApousia = true;
        IsCalendarModalOpen = true;
        StateHasChanged();
    }

    public void CloseCalendarModal()
    {
        // Overlapping strike and absence days block closing. The modal stays open, and a toast
        // lists the dates as dd/MM/yyyy joined by commas, with singular wording for one date and
        // plural for more.
        var epikaliptomenesImeres = Model.ImeresPouApergiaKaiApousiaEpikaliptontai();
        if (epikaliptomenesImeres.Count() > 0)
        {
            var imerominies = string.Join(',', epikaliptomenesImeres.Select(x => x.ToString("dd/MM/yyyy")));
            var minima = (epikaliptomenesImeres.Count() > 1 ? "Στις ημερομηνίες " : "Στην ημερομηνία ") + imerominies + " υπάρχει απεργία και απουσία";
            Toaster.Error(minima, "Σφάλμα");
            return;
        }

        IsCalendarModalOpen = false;
        SelectedDays = null;

        // Full days are counted and partial-day minutes are summed, with partial entries lacking
        // minutes ignored. Example: two full days, one partial day of 90 minutes and one partial
        // day with no minutes give ImeresApergias 2 and LeptaApergias 90.
        if (CalendarModalEditsApergia)
        {
            Model.ImeresApergias = Model.DedomenaApergion.Count(x => x.OlokliriImera);
            Model.LeptaApergias = Model.DedomenaApergion.Where(x => !x.OlokliriImera && x.Lepta.HasValue).Sum(x => x.Lepta.Value);
            CalendarModalEditsApergia = false;
        }
        else if (CalendarModalEditsApousia)
        {
            Model.ImeresApousias = Model.DedomenaApousion.Count(x => x.OlokliriImera);
            Model.LeptaApousias = Model.DedomenaApousion.Where(x => !x.OlokliriImera && x.Lepta.HasValue).Sum(x => x.Lepta.Value);
            CalendarModalEditsApousia = false;
        }
        else
        {
            IsCalendarModalOpen = false;
            SelectedDays = null;
            CalendarModalEditsApergia = false;
            CalendarModalEditsApousia = false;
        }

        StateHasChanged();
    }
}

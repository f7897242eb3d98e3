/*
 * Shows the employees excluded from a calculation and lets the user restore selected ones to it.
 * The excluded list is loaded from YpologismosHttpService on init and again after each restore,
 * and IsLoading is set around each round trip. A restore is refused with a toast warning if the
 * calculation is locked or nothing is selected. After a successful restore, the selection is
 * cleared and the parent is notified through OnAnairesiEksairesisCompleted.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using Sotsera.Blazor.Toaster.Core.Models;
using Sotsera.Blazor.Toaster;
using System.Collections.ObjectModel;
using RowType = System.Collections.Generic.IEnumerable<FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic.ErgazomenosProsopikoBaseDto>;


namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ypologismos;

[Layout(typeof(LayoutChooser))]
public partial class YpologismosProsopikouEksairoumenoiErgazomenoiList
{
    [Parameter]
    public YpologismosProsopikouDetailDto Model { get; set; } = null!;

    

    [Parameter]
    public EventCallback OnAnairesiEksairesisCompleted { get; set; }

    ObservableCollection<ErgazomenosProsopikoBaseDto> EksairoumenoiErgazomenoi { get; set; } = new ();
    public IEnumerable<ErgazomenosProsopikoBaseDto> SelectedErgazomenoi { get; set; } = new List<ErgazomenosProsopikoBaseDto>();


    public bool IsLoading { get; set; } = false;

    [Inject]
    YpologismosHttpService _ypologismosHttpService { get; set; } = null!;

    [Inject]
    IToaster _toaster { get; set; }  = null!;

    protected override async Task OnInitializedAsync()
    {
        IsLoading = true;
        // The excluded list is replaced as a whole by a new collection, not merged into the old
        // one.
        var list = await _ypologismosHttpService.GetEksaireteousYpologismou(Model);

        EksairoumenoiErgazomenoi = new ObservableCollection<ErgazomenosProsopikoBaseDto>(list);
        IsLoading = false;
    }

    async Task OnAddSelectedErgazomenoiToYpologismos()
    {
        // The lock check runs before the selection check, so a locked calculation gets the lock
        // warning even when employees are selected.
        if (Model.Katastasi == KatastasiYpologismou.Kleidomenos)
        {
            _toaster.Warning("Η ενέργεια δε μπορεί να ολοκληρωθεί γιατί ο Υπολογισμός είναι Κλειδωμένος");

            return;
        }
        if (SelectedErgazomenoi.Any() == false)
        {
            _toaster.Warning("Δεν έχουν επιλεγεί Εργαζόμενoι για Επαναφορά");

            return;
        }

        IsLoading = true;
        // Only the selected employees' Ids and the model's Id are sent.
        await _ypologismosHttpService.EpanaforaEkseretaionErgazomenonYpologismou(Model.Id, SelectedErgazomenoi.Select(e => e.Id).ToList());

        
        // The list is reloaded from the service rather than edited locally, so it matches what the
        // service now returns.
        var list = await _ypologismosHttpService.GetEksaireteousYpologismou(Model);

        EksairoumenoiErgazomenoi = new ObservableCollection<ErgazomenosProsopikoBaseDto>(list);

        // The old selection refers to items from the replaced collection, so it is reset.
        SelectedErgazomenoi = new List<ErgazomenosProsopikoBaseDto>();
        IsLoading = false;

        // The parent is notified only after the reload and reset have finished.
        await OnAnairesiEksairesisCompleted.InvokeAsync();


    }
}

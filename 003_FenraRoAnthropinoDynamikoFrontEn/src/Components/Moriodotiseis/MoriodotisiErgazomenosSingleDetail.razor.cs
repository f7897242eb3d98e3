/*
 * Blazor component for one employee's scoring detail. It reads the bound Model for its criteria
 * and overall score info. When the interview score changes, it asks the HTTP service to
 * recalculate the total and writes the result back into Model.
 */
using System.Collections.ObjectModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions.Helpers;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;


namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Moriodotiseis;

[Layout(typeof(LayoutChooser))]
public partial class MoriodotisiErgazomenosSingleDetail : ComponentBase
{
    [Parameter] public MoriodotisiErgazomenosDetailDto Model { get; set; }
    [Inject] private MoriodotiseisErgazomenoiHttpService _moriodotiseisErgazomenoiHttpService { get; set; }
    public FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions.MoriodotisiErgazomenosVathmologisiInfo VathmologisiInfo => Model.GetSynolikiVathmologiaInfo();
    public ObservableCollection<MoriodotisiErgazomenosKritirioDto> ErgazomenosKritiria { 
        get 
        { 
            // Built anew on every read, so adding or removing items here never changes
            // Model.Kritiria; a null Model gives an empty collection.
            return (Model == null)?(new ObservableCollection<MoriodotisiErgazomenosKritirioDto>()) : new ObservableCollection<MoriodotisiErgazomenosKritirioDto>(Model.Kritiria);
        }
    }
    public bool IsVathmologiaSinenteuxisEditEnabled {
        get;set;
    }
    protected override void OnInitialized()
    {
        // Interview-score editing always starts disabled.
        IsVathmologiaSinenteuxisEditEnabled = false;
    }

    private async Task OnVathmologiaSinenteuxisChanged(MoriodotisiErgazomenosBaseDto dto)
    {
        // The total from the service overwrites Model's total.
        Model.SinolikiVathmologia = await _moriodotiseisErgazomenoiHttpService.RecalculateVathmologia(dto);
    }
}

/*
 * Shows the documents of one employee's records, keeping only those whose DMS domain type matches
 * the Proipiresia domain. On initialisation it hooks the shared state service so its changes
 * re-render this component, asks it to calculate related items, then loads the contract types and
 * the employer for the service's employee.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Telerik.DataSource;
using DataModel = FenraRo.AnthropinoDynamiko.DataModel;
using Organogramma = FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Proipiresies;

[Layout(typeof(Organogramma.Shared.LayoutChooser))]
public partial class ProipiresiesList
{
    [Parameter] public ProypiresiesStateService ProypiresiesStateService { get; set; }

    [Parameter] public List<ErgazomenosEggrafoListDto> Eggrafa
    {
        get
        {
            return null!;
        }
        set
        {
            // A null list leaves EggrafaProipiresias null rather than empty.
            EggrafaProipiresias = value?.Where (e => e.DmsDomainType == ProsopikoDmsDomainTypes.Proipiresia.Name).ToList();
        }
    }
    
    public List<ErgazomenosEggrafoListDto> EggrafaProipiresias { get; set; } = null!;

    /// <summary>
    /// Asks for the first 100 contract types, with no filters and no sorting.
    /// </summary>
    public DataModel.SubsetRequest EidosSymvasisSubsetRequest { get; set; } = new DataModel.SubsetRequest
    {   
        StartIndex = 0,
        Length = 100,
        Filters    = new(),
        Sorts      = new()
    };

    [Inject] public EidosSymvasisHttpService EidosSymvasisHttpService { get; set; } = null!;
    [Inject] public ErgodotisHttpService ErgodotisHttpService { get; set; } = null!;

    public DataModel.Subset<EidosSymvasisDto> EidiSymvasisList { get; set; }
    private ErgodotisDto? Ergodotis { get; set; }
    
    protected override async Task OnInitializedAsync()
    {
        // ProypiresiesStateService must be supplied before initialisation, or this line throws.
        ProypiresiesStateService.OnStateChanged = EventCallback.Factory.Create(this, StateHasChanged);
        
        ProypiresiesStateService.CalcRelatedItems();
        
        EidiSymvasisList = await EidosSymvasisHttpService.GetFullSubset(EidosSymvasisSubsetRequest);
        // Runs only after the contract types have loaded, since each call is awaited in turn.
        Ergodotis        = await ErgodotisHttpService.GetErgodotisByErgazomenosId(ProypiresiesStateService.ErgazomenosId);
    }
}

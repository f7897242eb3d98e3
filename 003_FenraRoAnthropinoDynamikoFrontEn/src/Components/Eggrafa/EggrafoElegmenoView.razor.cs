/*
 * Works out whether every document of one domain type has been checked, for marking that type as
 * selected in the view.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Eggrafa;

[Layout(typeof(OrganogrammaApp.Shared.LayoutChooser))]
public partial class EggrafoElegmenoView
{
    [Parameter] public int EntityId { get; set; }
    
    [Parameter] public List<ErgazomenosEggrafoListDto> Eggrafa { get; set; }

    [Parameter] public string Class { get; set; } = "col-2 mt-3";

    public bool IsElegmeno { get; set; }

    public override async Task SetParametersAsync(ParameterView parameters)
    {
        await base.SetParametersAsync(parameters);

        // Recomputed on each parameter set: true only if at least one document has this EntityId
        // and all of them have ImerominiaApantisisElegxou.
        IsElegmeno = Eggrafa.Count(e => e.DmsDomainTypeId == EntityId) > 0 &&
                     Eggrafa.Count(e => e.DmsDomainTypeId == EntityId && e.ImerominiaApantisisElegxou != null) ==
                     Eggrafa.Count(e => e.DmsDomainTypeId == EntityId);
    }
}

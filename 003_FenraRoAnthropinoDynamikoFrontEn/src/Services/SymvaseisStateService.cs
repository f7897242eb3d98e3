/*
 * Provides the contract state service for SymvasiMeStoicheiaDto by closing the generic
 * SymvaseisStateService base over that type.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Sotsera.Blazor.Toaster;
using PairsOrganogrammaHttpService = FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services.PairsHttpService;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
public class SymvaseisStateService : SymvaseisStateService<SymvasiMeStoicheiaDto>
{
    /// <summary>
    /// Forwards all nine dependencies to the base constructor unchanged and in the same order. The
    /// class adds no behaviour of its own.
    /// </summary>
    public SymvaseisStateService(SymvaseisComponentsViewData ViewData,
                          SymvasiHttpService symvasiHttpService,
                          StoicheiaSymvasisHttpService stoicheiaSymvasisHttpService,
                          PairsProsopikoHttpService pairsHttpService,
                          PairsOrganogrammaHttpService organogrammaPairsHttpService,
                          PinakesKlimakionHttpService pinakesKlimakionHttpService,
                          PinakesVathmonHttpService pinakesVathmonHttpService,
                          KladosHttpService kladosHttpService,
                          IToaster toaster) : base(ViewData, symvasiHttpService, stoicheiaSymvasisHttpService, pairsHttpService,
                          organogrammaPairsHttpService, pinakesKlimakionHttpService, pinakesVathmonHttpService, kladosHttpService, toaster)
    {
    }
}

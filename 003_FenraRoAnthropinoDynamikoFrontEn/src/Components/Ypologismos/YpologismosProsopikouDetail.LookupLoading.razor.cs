/*
 * Loads the lookup data for the YpologismosProsopikouDetail page. Kladoi and Eidikotites are
 * fetched once, when the component initializes. Each list is sorted by Perigrafi, and a filtered
 * copy keeps only entries with no ImerominiaLixis. Each time parameters are set, the enum
 * description lists and the server lookups are rebuilt one after another. FillKladoiEidikotites
 * and _LoadEggrafaYpologismou then run as the last steps.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using System;
using System.Linq;
using System.Threading.Tasks;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ypologismos
{
    [Authorize]
    [Layout(typeof(LayoutChooser))]
    [Route("/YpologismosProsopikou/Create")]
    [Route("/YpologismosProsopikou/{YpologismosProsopikouId:int}/")]
    public partial class YpologismosProsopikouDetail : ComponentBase, IAsyncDisposable
    {
        protected override async Task OnInitializedAsync()
        {
            var kladoi = await KladosHttpService.GetFullSubset(new SubsetRequest(999));
            Kladoi = kladoi?.Data?.OrderBy(k => k.Perigrafi).ToList();
            // Kladoi keeps every entry, including ones with an ImerominiaLixis set, while
            // FilteredKladoi holds only the entries whose ImerominiaLixis is null.
            FilteredKladoi = Kladoi.Where(k => k.ImerominiaLixis == null).ToList();

            var eidikotites = await EidikotitaHttpService.GetFullSubset(new SubsetRequest(999));
            Eidikotites = eidikotites?.Data?.OrderBy(k => k.Perigrafi).ToList();
            FilteredEidikotites = Eidikotites.Where(k => k.ImerominiaLixis == null).ToList();
        }

        /// <summary>
        /// This runs on the Create route and on each id route, so moving between calculations
        /// rebuilds these lists.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {

            Katastaseis = EnumHelper.GetDescriptionsList<KatastasiErgazomenou>();
            LogoiYpologismou = EnumHelper.GetDescriptionsList<LogosYpologismouProsopikou>();
            EidosApascholisis = EnumHelper.GetDescriptionsList<EidosApascholisis>();
            EidosErgazomenou = EnumHelper.GetDescriptionsList<EidosErgazomenou>();
            KatigoriesEkpaidefsis = EnumHelper.GetDescriptionsList<KatigoriaEkpaidefsis>();
            Fyla = EnumHelper.GetDescriptionsList<Fylo>();
            EksairesiApospasmenonTypes = EnumHelper.GetDescriptionsList<EksairesiApospasmenonSelectionType>();

            Vathmoi = await YpologismosHttpService.GetAllUsedVathmous();

            var entaksisResult = await TroposEntaksisHttpService.GetFullSubset(new SubsetRequest(999));
            // Unlike Kladoi and Eidikotites, this list keeps the order in which the service
            // returned it.
            EksairesiEntagmenonTropoiEntaksis = entaksisResult?.Data?.ToList();

            Etiketes = await PairsHttpService.GetEtiketes();

            EidiSymvasis = await PairsHttpService.GetEidiSymvasisBaseCached();

            // Each step is awaited in turn, so FillKladoiEidikotites starts only after every
            // lookup above has been assigned, and _LoadEggrafaYpologismou runs last.
            await FillKladoiEidikotites();

            await _LoadEggrafaYpologismou();
        }
    }
}

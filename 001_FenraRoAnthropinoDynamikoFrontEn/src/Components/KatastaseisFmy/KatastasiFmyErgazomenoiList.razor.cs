/*
 * Lists the employees of one ΦΜΥ statement and exports them to Excel or PDF. OnInitialized seeds a
 * filter on KatastasiFmyId and a name sort, OnInitializedAsync loads the lookup lists used by the
 * filters, and LoadSubset fetches grouped rows for the current SubsetRequest. Choosing an employee
 * id opens the analysis modal. The Excel export sends SubsetRequest as it is; the PDF export first
 * sets an ErgazomenosId filter on a clone of it.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.DependencyInjection;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.KatastaseisFmy
{
    public partial class KatastasiFmyErgazomenoiList : BaseList<KatastasiFmyErgazomenosDto>
    {
        public bool IsSettingUpOrganogrammaFilters { get; set; } = true;
        public OrganogrammaFiltersDto OrganogrammaFilters { get; set; } = new OrganogrammaFiltersDto();
        /// <summary>
        /// Pairs true and false with display labels for yes/no filter choices.
        /// </summary>
        public List<Pair<bool,string>> DummyDropdown { get; set; } = new List<Pair<bool,string>>() { new Pair<bool, string>(true, "Ναι"), new Pair<bool, string>(false, "Όχι") };

        /// <summary>
        /// Id of Κατάσταση ΦΜΥ
        /// </summary>
        [Parameter]
        public int KatastasiFmyId { get; set; }

        /// <summary>
        /// Called when Click the button
        /// </summary>
        [Parameter]
        public EventCallback<int> OnApostoliEmailClicked { get; set; }

        [Inject]
        public KatastasiFmyHttpService? KatastasiFmyHttpService { get; set; }

        [Inject]
        public PairsMisthodosiaHttpService? PairsMisthodosiaHttpService { get; set; }

        [Inject]
        public PairsProsopikoHttpService? PairsHttpService { get; set; }

        public List<KatastasiFmyErgazomenosDto>? Model { get; set; }

        public List<EidosSymvasisBaseDto>? EidiSymvasis { get; set; }
        public List<Pair<int, string>>? TypoiApodoxon { get; set; }
        public List<Pair<int, string>>? OmadesMisthodosias { get; set; }
        public List<Pair<int, string>>? Kladoi { get; set; }
        public List<Pair<int, string>>? Eidikotites { get; set; }
        public List<Pair<int, string>>? KatastasiFmySymfoniaPoson { get; set; }

        /// <summary>
        /// The modal is open exactly while an employee id is selected, so setting
        /// SelectedErgazomenosId opens it and clearing it to null closes it.
        /// </summary>
        bool IsAnalysiModalOpen => SelectedErgazomenosId != null;
        int? SelectedErgazomenosId { get; set; }

        protected override void OnInitialized()
        {
            base.OnInitialized();
            // Blazor sets parameters before OnInitialized, so KatastasiFmyId is already known
            // here; for id 42 the seed filter is (KatastasiFmyId, "42"), limiting the list to that
            // statement.
            InitialFilters = new List<PropertyFilter>() { new PropertyFilter(nameof(KatastasiFmyId), KatastasiFmyId.ToString()) };
            // Rows sort by Onoma first, then by Eponimo where first names match.
            InitialSorts = new List<PropertySort>() { new PropertySort(nameof(KatastasiFmyErgazomenosDto.Onoma)), new PropertySort(nameof(KatastasiFmyErgazomenosDto.Eponimo)) };
        }

        protected override async Task OnInitializedAsync()
        {
            // These options come from the descriptions of the KatastasiFmySymfoniaPoson enum; the
            // remaining lists are fetched over HTTP one after another.
            KatastasiFmySymfoniaPoson = EnumHelper.GetDescriptionsList<KatastasiFmySymfoniaPoson>();
            EidiSymvasis = await PairsMisthodosiaHttpService!.GetEidiSymvasisBaseCached();
            OmadesMisthodosias = await PairsMisthodosiaHttpService!.GetOmadesYpologismouMisthodosiasAsync(false);
            Kladoi = await PairsHttpService!.GetKladousCached();
            Eidikotites = await PairsHttpService!.GetEidikotitesCached();
            TypoiApodoxon = await PairsMisthodosiaHttpService!.GetFmyTypousApodoxonAsync();
        }

        public override async Task LoadSubset()
        {
            // The service returns rows already grouped, for the filters and sorts in
            // SubsetRequest.
            Subset = await KatastasiFmyHttpService!.GetGroupedErgazomenoiFmy(SubsetRequest);
        }

        async Task OnExportExcelClicked()
        {
            await KatastasiFmyHttpService!.DownloadErgazomenoiToExcel(SubsetRequest);
        }

        void OnEditClicked(int ergazomenosId)
        {
            // Setting the id is all it takes to open the analysis modal for that employee.
            SelectedErgazomenosId = ergazomenosId;
        }

        async Task OnPdfExportClicked(int? ergazomenosId = null)
        {
            // The export request is built from a clone of SubsetRequest, so the ErgazomenosId
            // filter set below goes to the PDF request only.
            var currentRequest = SubsetRequest.Clone();

            // An existing ErgazomenosId filter has its value replaced; otherwise a new one is
            // appended, so the request holds only one such filter.
            if (currentRequest.Filters is not null && currentRequest.Filters.FirstOrDefault(f => f.PropertyName == nameof(KatastasiFmyErgazomenosDto.ErgazomenosId)) is not null)
            {
                currentRequest.Filters.FirstOrDefault(f => f.PropertyName == nameof(KatastasiFmyErgazomenosDto.ErgazomenosId)).Filter = ergazomenosId.ToString();
            }
            else
            {
                currentRequest.Filters.Add(new PropertyFilter(nameof(KatastasiFmyErgazomenosDto.ErgazomenosId), ergazomenosId.ToString()));
            }

            await KatastasiFmyHttpService!.ExportKatastasiErgazomenonFmyPdf(currentRequest);
        }
    }
}

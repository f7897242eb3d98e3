/*
 * Displays a filter panel for employee lists: on initialization it loads lookup lists from two
 * HTTP services and enum helpers into public properties, then appends four default boolean filters
 * to the shared SubsetRequest. It also runs a date-picking modal. OnImerominiaEditClicked opens it
 * for one of the per-filter ImerominiaFilterDto objects and makes that object the
 * SelectedImerominiaFilter. OnConfirmChangeImerominia then closes it and reports the chosen date
 * through FilterChanged. The two must be called in that order, because confirm reads the name and
 * date from whatever SelectedImerominiaFilter holds.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.StoicheiaMisthodosias;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Ergazomenoi
{

    [Authorize]
    [Layout(typeof(LayoutChooser))]

    public partial class ErgazomenosFilters
    {

        /// <summary>
        /// Must be set with a non-null Filters list before initialization, because
        /// OnInitializedAsync appends to it without checking.
        /// </summary>
        [Parameter]
        public SubsetRequest SubsetRequest { get; set; }

        [Parameter]
        public EventCallback<PropertyFilter> FilterChanged { get; set; }

        [Parameter]
        public EventCallback<PropertyFilter[]> FiltersChanged { get; set; }

        [Parameter]
        public bool ShowReportsAndActions { get; set; } = true;

        [Parameter]
        public OrganogrammaFiltersDto SelectedOrganogrammaFilters { get; set; }

        [Parameter]
        public HrApp HrApp { get; set; } = HrApp.Organogramma;

        [Parameter]
        public List<PropertyFilter> DefaultAndLockedFilterList { get; set; }

        [Parameter]
        public bool SelectAdditionalFiltersByDefault { get; set; }

        [Inject]
        private PairsMisthodosiaHttpService _pairsMisthodosiaHttpService { get; set; }

        [Inject]
        private YpologismosHttpService YpologismosHttpService { get; set; }

        public List<Pair<int, string>> OmadesYpologismou { get; set; }
        public List<Pair<int, string>> ProtypaApd { get; set; }
        public List<Pair<int, string>> ProtypaMisthodosias { get; set; }
        public List<Pair<int, string>> ParametroiYpologismouMisthodosias { get; set; }

        public List<Pair<ProelefsiVasikouMisthou?, string>> ProelefseisVasikouMisthou { get; set; }
        public List<Pair<int, string>> KatigoriesAsfalistikonEisforonEpikourikis { get; set; }
        public List<Pair<int, string>> KatigoriesAsfalistikonEisforonPronoias { get; set; }
        public List<Pair<int, string>> LogosApoktisisPairs { get; set; }
        public List<Pair<int, string>> EidiMisthodosias { get; set; }
        public List<Pair<int, string>> OmadesStoicheionMisthodosias { get; set; }
        public List<Pair<int, string>> TypoiOmadasStoicheionMisthodosias { get; set; }
        public List<KlimakioDto> Klimakia { get; set; }
        public List<VathmosDto> Vathmoi { get; set; }

        /// <summary>
        /// Supplies true and false options for boolean dropdowns.
        /// </summary>
        public List<Pair<bool, string>> DummyDropdown { get; set; } = new()
        {
            new Pair<bool, string>(true, "Ναι"),
            new Pair<bool, string>(false, "Όχι"),
        };

        /// <summary>
        /// Points at the date filter currently being edited in the modal. It holds an empty
        /// placeholder when no edit is in progress.
        /// </summary>
        public ImerominiaFilterDto SelectedImerominiaFilter { get; set; } = new();

        /// <summary>
        /// Each date filter has its own instance, so a date chosen for one filter stays separate
        /// from the others.
        /// </summary>
        public ImerominiaFilterDto ImerominiaFilterParametroiYpologismou { get; set; } = new();

        public ImerominiaFilterDto ImerominiaFilterApd { get; set; } = new();

        public ImerominiaFilterDto ImerominiaFilterStoixeiaMisthodosias { get; set; } = new();

        /// <summary>
        /// True only when SubsetRequest holds a non-null single value for EidosMisthodosiasId.
        /// </summary>
        public bool IsEidosMisthodosiasSelected => SubsetRequest.GetFilterSingle<int?>("EidosMisthodosiasId") != null;

        protected override async Task OnInitializedAsync()
        {
            // The loads run one after another. If any call throws, the remaining lists stay null
            // and the default filters below are not added.
            OmadesYpologismou = await _pairsMisthodosiaHttpService.GetOmadesYpologismouMisthodosiasAsync(false);
            ProtypaApd = await _pairsMisthodosiaHttpService.GetProtypaApdAsync();
            ProtypaMisthodosias = await _pairsMisthodosiaHttpService.GetProtypaMistodosiasAsync();
            KatigoriesAsfalistikonEisforonEpikourikis = await _pairsMisthodosiaHttpService.GetKatigoriesAsfalistikonEisforonEpikourikisCachedAsync();
            KatigoriesAsfalistikonEisforonPronoias = await _pairsMisthodosiaHttpService.GetKatigoriesAsfalistikonEisforonPronoiasAsync();
            EidiMisthodosias = await _pairsMisthodosiaHttpService.GetEidiMistodosiasAsync();
            OmadesStoicheionMisthodosias = await _pairsMisthodosiaHttpService.GetOmadesStoicheiouMisthodosiasForStoicheioMisthodosiasPairsAsync();
            // Built from enum descriptions, so no request is made.
            TypoiOmadasStoicheionMisthodosias = EnumHelper.GetDescriptionsList<TyposOmadasStoicheiouMisthodosias>();
            ProelefseisVasikouMisthou = EnumHelper.GetDescriptionsListEnumNullable<ProelefsiVasikouMisthou>();
            Klimakia = await YpologismosHttpService.GetAllUsedKlimakia();
            Vathmoi = await YpologismosHttpService.GetAllUsedVathmous();
            LogosApoktisisPairs = await _pairsMisthodosiaHttpService.GetEnumPairs("LogosApoktisisKlimakiouVathmou");

            //default filter flags
            SubsetRequest.Filters.Add(new PropertyFilter("omadaMisthodosiasStinEnergiParametro", true.ToString()));
            // The value is the text "True", as produced by bool.ToString. These entries are
            // appended on every initialization, with no check for an existing filter of the same
            // name.
            SubsetRequest.Filters.Add(new PropertyFilter("proelefsiVasikouMisthouStinEnergiParametro", true.ToString()));
            SubsetRequest.Filters.Add(new PropertyFilter("protypaApdStoEnergoStoicheioAsfalisis", true.ToString()));
            SubsetRequest.Filters.Add(new PropertyFilter("protypoMisthodosiasStisEnergousParametrousYpologismou", true.ToString()));
        }


        /// <summary>
        /// Sets the modal flag, name and title on the passed object itself, then selects that same
        /// object. A date picked in the modal is therefore stored in, for example,
        /// ImerominiaFilterApd rather than in a copy.
        /// </summary>
        public void OnImerominiaEditClicked(ImerominiaFilterDto filterDto, string filterName, string filterTitlos)
        {
            filterDto.IsImerominiaSelectModalOpen = true;
            filterDto.FilterName = filterName;
            filterDto.FilterTitlos = filterTitlos;

            SelectedImerominiaFilter = filterDto;
        }

        /// <summary>
        /// Closes the modal first, then raises FilterChanged with the filter name and SelectedDate
        /// in the sortable "s" pattern (yyyy-MM-ddTHH:mm:ss). Without a preceding
        /// OnImerominiaEditClicked, it reports the defaults of an empty placeholder.
        /// </summary>
        public async Task OnConfirmChangeImerominia()
        {
            SelectedImerominiaFilter.IsImerominiaSelectModalOpen = false;
            await FilterChanged.InvokeAsync(new PropertyFilter(SelectedImerominiaFilter.FilterName, SelectedImerominiaFilter.SelectedDate.ToString("s")));
            // Replacing the reference rather than clearing the object keeps the chosen date in the
            // per-filter instance for the next time it is opened.
            SelectedImerominiaFilter = new();
        }
    }
}

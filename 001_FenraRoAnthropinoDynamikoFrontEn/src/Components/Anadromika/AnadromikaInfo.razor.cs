/*
 * Edits the single record held by AnadromikaStateService.Anadromiko and sends its create, update,
 * delete, lock and unlock calls through that service. On initialization it sets visibility flags
 * from the record's Typos, loads the allowed attendance-data list for the selected
 * EidosMisthodosias, and copies the record's stored id strings into OrganogrammaFilters. Only
 * after that copy does IsFiltersInitialized let filter-change events write lists back to the
 * model. The list properties convert in both directions between the model's string fields and int
 * lists, using ExtractListApoFiltroYpologismou and CreateStringApoListFiltronYpologismou.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services.StateServices;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions.Helpers;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Anadromika
{
    [Layout(typeof(LayoutChooser))]
    public partial class AnadromikaInfo
    {
        /// <summary>
        /// Filled once from Model in InitializeFilters. After that, the filter control changes it,
        /// and OnOrganogrammaFilterChanged serializes its lists back into Model.
        /// </summary>
        public OrganogrammaFiltersDto OrganogrammaFilters { get; set; } = new();

        /// <summary>
        /// Model and Synola read straight through this service, so it must be set before any member
        /// that touches Model runs, including OnInitialized.
        /// </summary>
        [Parameter] public AnadromikaStateService AnadromikaStateService { get; set; }

        /// <summary>
        /// Invoked by the parent only after a new record is created with ChirokinitoAnadromiko set
        /// and a non-empty OrganogrammaErgazomenoi.
        /// </summary>
        [Parameter] public EventCallback StartAnaktisiErgazomenon { get; set; }

        [Inject] public NavigationManager NavigationManager { get; set; }

        /// <summary>
        /// Not cached: each read returns the service's current record, so a record replaced inside
        /// the service shows here at once.
        /// </summary>
        public AnadromikoDetailDto Model => AnadromikaStateService.Anadromiko;
        public SynolaAnadromikou Synola => AnadromikaStateService.SynolaAnadromikou;
        public bool IsVisibleTropos { get; set; }
        public bool IsExagora { get; set; }
        public int? IdToDelete { get; set; }
        public bool IsModalParousiologionOpen { get; set; }
        public bool IsModalInfoTyposOpen { get; set; } = false;
        public bool IsModalInfoIkaTypoiApodoxonOpen { get; set; } = false;
        public bool IsModalInfoTroposYpologismouKratiseonOpen { get; set; } = false;
        public bool IsModalInfoAnazitisiMeImerominiesAnadromikouOpen { get; set; } = false;
        public bool IsModalInfoAnalogiaDiaforasPosouStinEnarxiLixiTouYpologismouOpen { get; set; } = false;
        /// <summary>
        /// Guards OnOrganogrammaFilterChanged, so events that arrive before InitializeFilters
        /// cannot overwrite the model's strings with still-empty lists.
        /// </summary>
        public bool IsFiltersInitialized { get; set; } = false;

        /// <summary>
        /// Each of these four properties parses the model string again on every get and writes the
        /// whole list back on set, so the picker and the model string never drift apart.
        /// </summary>
        public List<int>? SelectedEidosSymvasis
        {
            get => Model.EidosSymvasis.ExtractListApoFiltroYpologismou<int>();
            set => Model.EidosSymvasis = value.CreateStringApoListFiltronYpologismou();
        }

        public List<int>? SelectedEidosApasxolisis
        {
            get => Model.EidosApasxolisis.ExtractListApoFiltroYpologismou<int>();
            set => Model.EidosApasxolisis = value.CreateStringApoListFiltronYpologismou();
        }

        public List<int>? SelectedEidosErgazomenou
        {
            get => Model.EidosErgazomenou.ExtractListApoFiltroYpologismou<int>();
            set => Model.EidosErgazomenou = value.CreateStringApoListFiltronYpologismou();
        }

        public List<int>? SelectedOmadesMisthodosias
        {
            get => Model.OmadesMisthodosias.ExtractListApoFiltroYpologismou<int>();
            set => Model.OmadesMisthodosias = value.CreateStringApoListFiltronYpologismou();
        }

        /// <summary>
        /// The model keeps a list, but this reads a single id: the first entry's
        /// EidosMisthodosiasId. It yields 0 for a null or empty list; for entries with ids 7 and 9
        /// it yields 7.
        /// </summary>
        public int SelectedEidosMisthodosias
        {
            get => Model.EidiMisthodosias?.Select(em => em.EidosMisthodosiasId).FirstOrDefault() ?? 0;
        }

        /// <summary>
        /// Turns the nullable enum into a nullable int for an int-bound selector; null stays null
        /// in both directions.
        /// </summary>
        public int? SelectedTroposYpologismouKratiseon
        {
            get
            {
                var tmp = Model.TroposYpologismouKratiseon;
                if (tmp != null) return (int)tmp;
                return null;
            }
            set => Model.TroposYpologismouKratiseon = (TroposYpologismouKratiseon?)value;
        }

        /// <summary>
        /// Rebuilt on every read so IsVisible reflects the current state. Lock appears only for a
        /// saved record (Id &gt; 0) in Leitourgoun, and unlock only in Kleidomenos, so at most one
        /// of the two is visible.
        /// </summary>
        private List<ActionMenuItem> Actions => new List<ActionMenuItem>
        {
            new ActionMenuItem
            {
                Section = "Ενέργειες",
                SubSectionList = new List<ActionMenuItem>
                {
                    new ActionMenuItem
                    {
                        Section = "Κλείδωμα",
                        IconClass = "fas fa-lock",
                        IsVisible = Model != null && Model.Id > 0 && Model.KatastasiYpologismou == KatastasiYpologismouMisthodosias.Leitourgoun,
                        OnItemClicked = async obj => await this.OnKleidomaClicked()
                    },
                    new ActionMenuItem
                    {
                        Section = "Ξεκλείδωμα",
                        IconClass = "fas fa-unlock-alt",
                        IsVisible = Model != null && Model.Id > 0 && Model.KatastasiYpologismou == KatastasiYpologismouMisthodosias.Kleidomenos,
                        OnItemClicked = async obj => await this.OnKseKleidomaClicked()
                    }
                }
            }
        };

        protected override void OnInitialized()
        {
            // Sets only the flags from the loaded type and leaves the record's values untouched,
            // unlike OnTyposYpologismouChanged, which also resets fields.
            if (AnadromikaStateService.Anadromiko.Typos is TyposAnadromikon.DiorthotikoProigoumenouMinos or
                TyposAnadromikon.DiorthotikoChoris or
                TyposAnadromikon.DiorthotikoPolles)
            {
                IsVisibleTropos = true;
            }
            else if (AnadromikaStateService.Anadromiko.Typos == TyposAnadromikon.Exagora)
            {
                IsExagora = true;
            }


            // If the lookup list, its Data or a matching entry is missing, or the flags value is
            // null, the service's list keeps its previous contents. With SelectedEidosMisthodosias
            // at 0, a match needs an entry whose Id is 0.
            var em = AnadromikaStateService.EidiMisthodosias?.Data?.FirstOrDefault(x => x.Id == this.SelectedEidosMisthodosias);
            if (em?.DedomenaParousiologiouPouMporeiNaXrisimopoiisei != null)
            {
                var dedomena =
                    EnumHelper.GetFlagEnumValuesToList<ParousiologioEidosDedomenon>(em.DedomenaParousiologiouPouMporeiNaXrisimopoiisei.Value);
                AnadromikaStateService.DedomenaParousiologiouPouMporeiNaXrisimopoiisei = dedomena.ToList();
            }

            // Runs last, so IsFiltersInitialized is already true before the filter control can
            // report changes.
            InitializeFilters();
        }

        private void OnSelectedParousiologiaChanged(List<KatastasiParousiologiouListDto> selectedParousiologia)
        {
            // Replaces any earlier selection with just the ids of the rows passed in, then closes
            // the modal and requests a re-render.
            AnadromikaStateService.SelectedParousiologiaIds = selectedParousiologia.Select(x => x.Id).ToList();
            IsModalParousiologionOpen = false;

            StateHasChanged();
        }

        /// <summary>
        /// Maps a state to a CSS colour class. Prosorino and Plirothen share "primary", and null or
        /// any unlisted state falls back to "info".
        /// </summary>
        public static string KatastasiYpologismouMisthodosiasToColor(KatastasiYpologismouMisthodosias? katastasiYpologismouMisthodosias)
        {
            return katastasiYpologismouMisthodosias switch
            {
                KatastasiYpologismouMisthodosias.Prosorino => "primary",
                KatastasiYpologismouMisthodosias.Teliko => "secondary",
                KatastasiYpologismouMisthodosias.Plirothen => "primary",
                KatastasiYpologismouMisthodosias.Akiroteo => "danger",
                KatastasiYpologismouMisthodosias.Leitourgoun => "success",
                KatastasiYpologismouMisthodosias.Kleidomenos => "grey darken-1",
                _ => "info",
            };
        }

        public void OnTyposYpologismouChanged()
        {
            // Resets the type-dependent fields first, so moving away from Exagora clears
            // ChirokinitoAnadromiko, EidosMisthodosiasIdGiaEisagogiStoicheion and IsExagora before
            // the branch sets what it needs.
            IsExagora = false;
            Model.ChirokinitoAnadromiko = false;
            Model.EidosMisthodosiasIdGiaEisagogiStoicheion = null;
            switch (Model.Typos)
            {
                case TyposAnadromikon.DiorthotikoProigoumenouMinos:
                case TyposAnadromikon.DiorthotikoChoris:
                case TyposAnadromikon.DiorthotikoPolles:
                    Model.TroposYpologismouKratiseon = TroposYpologismouKratiseon.YpologismosKataTinPliromi;
                    IsVisibleTropos = true;
                    break;

                case TyposAnadromikon.Exagora:
                    Model.TroposYpologismouKratiseon = TroposYpologismouKratiseon.YpologismosKataTinPliromi;
                    Model.ChirokinitoAnadromiko = true;
                    IsExagora = true;
                    break;

                // Any other type clears the deduction method to null and hides its selector.
                default:
                    Model.TroposYpologismouKratiseon = null;
                    IsVisibleTropos = false;
                    break;
            }
        }

        public void OnEidiMisthodosiasChanged(int eidosMisthodosiasId)
        {
            // Always replaces the list with a single entry for the chosen id, linked to the
            // current record Id, which is 0 while unsaved.
            this.Model.EidiMisthodosias = new List<AnadromikoEidosMisthodosiasDto>
            {
                new AnadromikoEidosMisthodosiasDto
                {
                    AnadromikoId = this.Model.Id,
                    EidosMisthodosiasId = eidosMisthodosiasId,
                }
            };

            var eidosMisthodosiasDeded = this.AnadromikaStateService.EidiMisthodosias.Data.FirstOrDefault(x => x.Id == eidosMisthodosiasId)?.DedomenaParousiologiouPouMporeiNaXrisimopoiisei;

            // The allowed-data list is refreshed only when the chosen entry has a flags value;
            // otherwise the previous list stays.
            if (eidosMisthodosiasDeded != null)
            {
                var dedomena =
                    EnumHelper.GetFlagEnumValuesToList<ParousiologioEidosDedomenon>(eidosMisthodosiasDeded.Value);
                AnadromikaStateService.DedomenaParousiologiouPouMporeiNaXrisimopoiisei = dedomena.ToList();
            }

            StateHasChanged();
        }

        public async Task OnSaveClicked()
        {
            // Id 0 marks an unsaved record, which is created through the attendance-based path
            // when ApoParousiologia is set and through the plain path otherwise. Any other Id is
            // updated.
            if (this.Model.Id == 0)
            {
                if (this.AnadromikaStateService.ApoParousiologia)
                {
                    await this.AnadromikaStateService.CreateAnadromikoMeParousiologia(this.Model);
                }
                else
                {
                    await this.AnadromikaStateService.CreateAnadromiko(this.Model);
                }

                // Reads Model after the create call, so it checks the service's record as it
                // stands once creation returns.
                if (this.Model.ChirokinitoAnadromiko && !string.IsNullOrEmpty(this.Model.OrganogrammaErgazomenoi))
                {
                    await this.StartAnaktisiErgazomenon.InvokeAsync();
                }
            }
            else
            {
                await this.AnadromikaStateService.UpdateAnadromiko(this.Model);
            }
        }

        public async Task OnAmesiPliromiClicked()
        {
            // Goes straight to the HTTP service. A returned id of 0 skips navigation; any other id
            // opens that calculation's page.
            var idAnadromou = await this.AnadromikaStateService.AnadromikaHttpService.CreateAmesiPliromiAnadromikou(this.Model);
            if (idAnadromou != 0)
            {
                this.NavigationManager.NavigateTo($"/m/ypologismoi-misthodosias/{idAnadromou}");
            }
        }

        public async Task OnDeleteClicked()
        {
            // No id is passed: the delete acts on whatever record the service currently holds.
            await this.AnadromikaStateService.DeleteAnadromiko();
        }

        private async Task OnKseKleidomaClicked()
        {
            // Unlocking has its own service call, and the re-render afterwards shows the state the
            // service sets.
            await this.AnadromikaStateService.UnlockAnadromiko(this.Model);
            this.StateHasChanged();
        }

        private async Task OnKleidomaClicked()
        {
            // Locking sets the state on the model, then saves it through the same update call as
            // OnSaveClicked.
            Model.KatastasiYpologismou = KatastasiYpologismouMisthodosias.Kleidomenos;
            await this.AnadromikaStateService.UpdateAnadromiko(this.Model);
        }

        void InitializeFilters()
        {
            // AddRange appends to the lists, so a second call would duplicate ids; only
            // OnInitialized calls this. MeYpagomenesMonades is forced to true whatever the model
            // holds.
            OrganogrammaFilters.OrganogrammaIds.AddRange(Model.Organogrammata.ExtractListApoFiltroYpologismou<int>());
            OrganogrammaFilters.MonadesIds.AddRange(Model.OrganogrammaMonades.ExtractListApoFiltroYpologismou<int>());
            OrganogrammaFilters.MeYpagomenesMonades = true;
            OrganogrammaFilters.ErgazomenoiIds.AddRange(Model.OrganogrammaErgazomenoi.ExtractListApoFiltroYpologismou<int>());
            IsFiltersInitialized = true;
        }

        public async Task OnOrganogrammaFilterChanged(PropertyFilter propertyFilter)
        {
            if (IsFiltersInitialized)
            {
                // For the id cases, the handler reads the lists already held in
                // OrganogrammaFilters, not propertyFilter.Filter, and writes only the list named
                // by PropertyName back to the model.
                if (propertyFilter.PropertyName == "organogrammaIds")
                {
                    Model.Organogrammata = OrganogrammaFilters.OrganogrammaIds.CreateStringApoListFiltronYpologismou();
                }
                else if (propertyFilter.PropertyName == "monadesIds")
                {
                    Model.OrganogrammaMonades = OrganogrammaFilters.MonadesIds.CreateStringApoListFiltronYpologismou();
                }
                else if (propertyFilter.PropertyName == "ergazomenoiIds")
                {
                    Model.OrganogrammaErgazomenoi = OrganogrammaFilters.ErgazomenoiIds.CreateStringApoListFiltronYpologismou();
                }
                else if (propertyFilter.PropertyName == "meYpagomenesMonades" &&
                         bool.TryParse(propertyFilter.Filter, out var meYpagomenesMonades))
                {
                    Model.OrganogrammaMeYpagomenesMonades = meYpagomenesMonades;
                }

                await Task.CompletedTask;
                StateHasChanged();
            }
        }

        /// <summary>
        /// Applies the filters one at a time in array order, re-rendering after each; before
        /// initialization every one is ignored.
        /// </summary>
        async Task OnOrganogrammaFiltersChanged(params PropertyFilter[] propertyFilters)
        {
            foreach (var propertyFilter in propertyFilters)
            {
                await OnOrganogrammaFilterChanged(propertyFilter);
            }
        }
    }
}

/*
 * Blazor page for planning weekly shifts: the user picks a year, week and variable timetable, and
 * the page loads that week's shift grid for the filtered employees. OnInitializedAsync reads the
 * organisation filters already in ErgazomenoiSubsetRequest, adds fixed employee filters, builds
 * the year and week lists and selects today's week. Every load goes through LoadVardiologio, which
 * rebuilds the cell view models, syncs the shared VardiologioStateService that the validator also
 * reads, and recomputes which employees are blocked per day. Blocked sets merge server-side blocks
 * with blocks derived on the page. Year changes are refused while any cell holds unsaved changes.
 */
namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Vardiologio
{
    using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
    using Microsoft.AspNetCore.Authorization;
    using Microsoft.AspNetCore.Components;
    using FenraRo.AnthropinoDynamiko.DataModel;
    using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
    using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
    using FenraRo.AnthropinoDynamiko.Utilities;
    using Sotsera.Blazor.Toaster;
    using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
    using FenraRo.AnthropinoDynamiko.Abstractions;
    using System.Collections.ObjectModel;
    using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
    using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
    using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
    using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

    [Authorize]
    [Layout(typeof(LayoutChooser))]
    [Route("/Vardiologio")]
    public partial class Vardiologio : ComponentBase
    {
        /// <summary>
        /// Employee list component used for filtering; it can be null, so every caller checks it
        /// before use.
        /// </summary>
        protected ErgazomenoiListForVardiologio ErgazomenoiListComponent;
        [Inject]
        private OrarioHttpService OrarioHttpService { get; set; }
        [Inject]
        private PairsProsopikoHttpService PairsHttpService { get; set; }
        [Inject]
        private IProsopikoAppStateService _appStateService { get; set; }
        [Inject]
        private IToaster Toaster { get; set; }
        public List<ErgazomenosForVardiesDto> SelectedErgazomenoi { get; set; }
        public DateTime? SelectedVardiaCreationDate { get; set; }
        public OrarioDetailDto SelectedOrario { get; set; }
        public List<Pair<int, string>> Eti { get; set; }
        public int SelectedEtos { get; set; }
        /// <summary>
        /// The three toggles below start enabled; only IsApokrypsiTopothetimenonEnabled has a
        /// setter method here.
        /// </summary>
        public bool IsMoniTopothetisiEnabled { get; set; } = true;
        public bool IsSelectAllEnabled { get; set; } = true;
        public bool IsApokrypsiTopothetimenonEnabled { get; set; } = true;
        public List<Evdomada> Evdomades { get; set; }
        public Evdomada SelectedEvdomada { get; set; }
        public VardiologioDto VardiologioDto { get; set; }
        public bool IsCreatingVardia { get; set; }
        public bool IsEditMode { get; set; }
        public bool IsAnathesiApoListaMode { get; set; } = false;
        /// <summary>
        /// In view mode with a loaded grid, the Sunday column appears only if some cell starts on a
        /// Sunday. In edit mode, or before any grid is loaded, it is always shown so cells can be
        /// placed there.
        /// </summary>
        public bool ShowSunday
        {
            get
            {
                if (IsEditMode == false)
                {
                    if (VardiologioDto is not null)
                    {
                        return VardiologioDto.KeliVardiasDtos.Any(x => x.Apo.DayOfWeek == DayOfWeek.Sunday);
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
        }
        /// <summary>
        /// Saturday is also shown whenever Sunday is, so the grid never skips from Friday to
        /// Sunday. For example, in view mode with cells only on Monday and Sunday, both weekend
        /// columns appear.
        /// </summary>
        public bool ShowSaturday
        {
            get
            {
                if (IsEditMode == false)
                {
                    if (VardiologioDto is not null)
                    {
                        return VardiologioDto.KeliVardiasDtos.Any(x => x.Apo.DayOfWeek == DayOfWeek.Saturday)
                            ? true
                            : ShowSunday;
                    }
                    else
                    {
                        return true;
                    }
                }
                else
                {
                    return true;
                }
            }
        }
        /// <summary>
        /// Five weekday columns plus the optional weekend ones. Example: in view mode with a Sunday
        /// cell, ShowSunday and ShowSaturday are both true, giving 5 + 1 + 1 = 7.
        /// </summary>
        public int ColumnSpan => 5 + (ShowSaturday ? 1 : 0) + (ShowSunday ? 1 : 0);
        public Subset<OrarioDetailDto> OrariaSubset { get; set; }
        public List<PropertyFilter> InitialFilters { get; set; }
        public List<PropertySort> InitialSorts { get; set; }
        public bool IsLoadingVardiologio { get; set; }
        public bool IsOdigiesMOdalOpen { get; set; }
        /// <summary>
        /// Stays false until OrganogrammaFiltersSetupCompleted is called.
        /// </summary>
        public bool IsVardiologioVisible { get; set; } = false;
        public bool IsModalErrorsOpen { get; set; } = false;
        public bool IsModalWarningsOpen { get; set; } = false;
        public bool IsRevertChangesModalOpen { get; set; } = false;

        /// <summary>
        /// Per-day employee state shared between this page and the validator; it is filled by Sync
        /// after each load and by SetAvailableErgazomenoi after each employee list load.
        /// </summary>
        public VardiologioStateService _vardiologioStateService { get; set; }
        public VardiologioComplexValidator _vardiologioValidator { get; set; }
        /// <summary>
        /// Builds a new collection on every read, and gives an empty one while the validator is
        /// still null before initialisation.
        /// </summary>
        public ObservableCollection<ErgazomenosMeImeraError> Errors => new(_vardiologioValidator?.GetErrors() ?? new List<ErgazomenosMeImeraError>());
        public ObservableCollection<ErgazomenosMeImeraError> Warnings => new(_vardiologioValidator?.GetWarnings() ?? new List<ErgazomenosMeImeraError>());
        protected override async Task OnInitializedAsync()
        {
            // Reads the organisation and name filters already present in ErgazomenoiSubsetRequest
            // before the fixed filters below are appended, so only those existing filters are
            // copied into OrganogrammaFilters.
            OrganogrammaFilters = new OrganogrammaFiltersDto
            {
                OrganogrammaIds = FilterHelper.GetFilterList<int>(ErgazomenoiSubsetRequest, "organogrammaIds"),
                MonadesIds = FilterHelper.GetFilterList<int>(ErgazomenoiSubsetRequest, "monadesIds"),
                MeYpagomenesMonades = FilterHelper.GetFilterSingle<bool>(ErgazomenoiSubsetRequest, "meYpagomenesMonades"),
                ErgazomenoiIds = FilterHelper.GetFilterList<int>(ErgazomenoiSubsetRequest, "ergazomenoiIds"),
                Onoma = FilterHelper.GetFilterSingle<string>(ErgazomenoiSubsetRequest, "onoma"),
                Eponimo = FilterHelper.GetFilterSingle<string>(ErgazomenoiSubsetRequest, "eponimo"),
            };
            if (InitialFilters == null)
                InitialFilters = new List<PropertyFilter>();
            // Restricts the employee query to active employees, with each of the listed contract
            // properties filtered on true.
            ErgazomenoiSubsetRequest.Filters.AddRange(new List<PropertyFilter>
            {
                new (nameof(ErgazomenosForVardiesDto.KatastasiErgazomenou), ((int)KatastasiErgazomenou.Energos).ToString()),
                new (nameof(ErgazomenosForVardiesDto.VareaStinEnergiSymvasi), true.ToString()),
                new (nameof(ErgazomenosForVardiesDto.EidosSymvasisStinEnergiSymvasi), true.ToString()),
                new (nameof(ErgazomenosForVardiesDto.EidosApascholisisStinEnergiSymvasi), true.ToString()),
                new (nameof(ErgazomenosForVardiesDto.KatigoriaEkpaidefsisStinEnergiSymvasi), true.ToString()),
                new (nameof(ErgazomenosForVardiesDto.EidosErgazomenouStinEnergiSymvasi), true.ToString()),
                new (nameof(ErgazomenosForVardiesDto.KladosStinEnergiSymvasi), true.ToString()),
                new (nameof(ErgazomenosForVardiesDto.EidikotitaStinEnergiSymvasi), true.ToString()),
            });

            // Replaces any existing sorts, so the list is ordered only by surname with the flag
            // false.
            ErgazomenoiSubsetRequest.Sorts = new List<PropertySort>
            {
                new (nameof(ErgazomenosForVardiesDto.Eponimo), false),
            };

            SelectedEtos = DateTime.Now.Year;
            // The years 2018 to 2025 are always listed, and the loop adds each later year up to
            // the current one. In 2027, for example, 2026 and 2027 are appended, and before 2026
            // the loop adds nothing.
            Eti = new List<Pair<int, string>>
            {
                new (2018, "2018"),
                new (2019, "2019"),
                new (2020, "2020"),
                new (2021, "2021"),
                new (2022, "2022"),
                new (2023, "2023"),
                new (2024, "2024"),
                new (2025, "2025"),
            };
            for (var etos = 2026; etos <= SelectedEtos; etos++)
            {
                Eti.Add(new (etos, etos.ToString()));
            }
            // Both objects are created before the week is selected below, so any grid load that
            // follows already finds the shared state and the validator in place.
            _vardiologioStateService = new VardiologioStateService();
            _vardiologioValidator = new VardiologioComplexValidator(_vardiologioStateService);

            Evdomades = Evdomada.GetEvdomadesEtous(SelectedEtos);
            // Hands the key of the week containing today to OnEvdomadaChangedAsync as the initial
            // selection.
            var currentKey = Evdomada.GetEvdomadaImeras(DateTime.Now).Key;
            await OnEvdomadaChangedAsync(currentKey);

            // Loads up to 999 timetables of the variable kind to fill the timetable choices.
            var sr = new SubsetRequest(999);
            FilterHelper.SetFilter(sr, nameof(OrarioListDto.EidosOrariou),
                ((int)EidosOrariou.Metavallomeno).ToString());
            OrariaSubset = await OrarioHttpService.GetOrariaListSubset(sr);
        }

        public void OrganogrammaFiltersSetupCompleted()
        {
            IsVardiologioVisible = true;
        }
        /// <summary>
        /// Does nothing until a timetable is chosen. The old view models are cleared before the
        /// request, and IsLoadingVardiologio is set for its duration. A null response leaves
        /// VardiologioDto null, and the state service and blocked sets keep their previous
        /// contents.
        /// </summary>
        private async Task LoadVardiologio()
        {
            if (SelectedOrario is null)
            {
                return;
            }

            IsLoadingVardiologio = true;
            KeliVardiasVms = null;

            VardiologioDto = await OrarioHttpService.GetVardiologio(_getVardiologioSubsetRequest());
            if (VardiologioDto is not null)
            {
                // Cells are ordered by their description text, not by date.
                KeliVardiasVms = (from x in VardiologioDto.KeliVardiasDtos
                                  select new KeliVardiasVm(x)).OrderBy(kVm => kVm.Dto.Perigrafi).ToList();

                // The state service is synced first because the blocked-employee pass that follows
                // reads its per-day minutes.
                _vardiologioStateService.Sync(VardiologioDto.KeliVardiasDtos);
                _BuildVisibleKeliaRelatedStuff();
                _SetUIBlockedErgazomenoi();
            }
            IsLoadingVardiologio = false;
        }
        /// <summary>
        /// Closes the confirmation modal, then discards local edits by reloading the grid from the
        /// server.
        /// </summary>
        private async Task RevertChanges()
        {
            IsRevertChangesModalOpen = false;
            await LoadVardiologio();
        }
        /// <summary>
        /// Blocks are tracked per calendar date of each cell's start, and only when the timetable
        /// forbids more than one shift per employee per day. In that case, an employee with more
        /// than zero minutes on a date is blocked for that date, and one at zero is unblocked. The
        /// overall sets are rebuilt afterwards in either case.
        /// </summary>
        private void _SetUIBlockedErgazomenoi()
        {
            if (SelectedOrario is null)
            {
                return;
            }
            if (!SelectedOrario.EpitrepetaiParapanwApoMiaAnathesiVardiasImerisios)
            {
                foreach (var kVm in KeliVardiasVms)
                {
                    var imera = kVm.Dto.Apo.Date;
                    if (!UIBlockedErgazomenosIds.ContainsKey(imera))
                    {
                        UIBlockedErgazomenosIds.Add(imera, new HashSet<int>());
                    }
                    // If neither the cell nor the day's minute map lists anyone, that day's block
                    // set is reset to empty.
                    if (!kVm.Dto.Ergazomenoi.Any() && !_vardiologioStateService.ErgazomenoiOresAnaImeraDictionary[imera].Any())
                    {
                        UIBlockedErgazomenosIds[imera] = new HashSet<int>();
                    }
                    foreach (var erg in kVm.Dto.Ergazomenoi)
                    {
                        // Employees with no minutes entry for the day are left as they were.
                        if(_vardiologioStateService.ErgazomenoiOresAnaImeraDictionary[imera].TryGetValue(erg.Id, out var lepta))
                        {
                            if(lepta > 0)
                            {
                                UIBlockedErgazomenosIds[imera].Add(erg.Id);
                            }
                            else
                            {
                                if (UIBlockedErgazomenosIds[imera].Contains(erg.Id))
                                {
                                    UIBlockedErgazomenosIds[imera].Remove(erg.Id);
                                }
                            }
                        }
                        
                    }
                }
            }
            SetOverallBlockedErgazomenoi();
        }
        /// <summary>
        /// Rebuilds the overall sets from scratch for each day of the selected week as the union of
        /// the server's blocked IDs and the page's. Example: server {3} and page {3, 5} give {3, 5}
        /// for that day. Days with no entry in either source get an empty set.
        /// </summary>
        private void SetOverallBlockedErgazomenoi()
        {
            if (SelectedEvdomada == null)
            {
                return;
            }
            OverallBlockedErgazomenosIds = new();
            foreach (var imera in SelectedEvdomada)
            {
                OverallBlockedErgazomenosIds.Add(imera, new HashSet<int>());
                if (VardiologioDto?.BlockedErgazomenosIds?.ContainsKey(imera) == true)
                {
                    foreach (var erg in VardiologioDto.BlockedErgazomenosIds[imera])
                    {
                        OverallBlockedErgazomenosIds[imera].Add(erg);
                    }
                }

                if (UIBlockedErgazomenosIds?.ContainsKey(imera) == true)
                {
                    foreach (var erg in UIBlockedErgazomenosIds[imera])
                    {
                        OverallBlockedErgazomenosIds[imera].Add(erg);
                    }
                }
            }
        }
        /// <summary>
        /// Works on a clone, so the week and timetable filters never end up in the shared employee
        /// request. The "s" format gives sortable date-times such as 2024-03-04T00:00:00. With no
        /// timetable, OrarioIds is set to null.
        /// </summary>
        private SubsetRequest _getVardiologioSubsetRequest()
        {
            var sr = ErgazomenoiSubsetRequest.Clone();
            //date filters
            FilterHelper.SetFilter(sr, nameof(ErgazomenosForVardiesDto.Apo), SelectedEvdomada.GetApo().ToString("s"));
            FilterHelper.SetFilter(sr, nameof(ErgazomenosForVardiesDto.Eos), SelectedEvdomada.GetEos().ToString("s"));
            FilterHelper.SetFilter(sr, "OrarioIds", SelectedOrario?.Id.ToString());
            return sr;
        }

        private async Task SaveVardiologio()
        {
            // The server receives the same week, timetable and employee filters that the grid was
            // loaded with.
            VardiologioDto.SubsetRequest = _getVardiologioSubsetRequest();
            var vardiologio = await OrarioHttpService.SetVardiologio(VardiologioDto);
            if (vardiologio is not null)
            {
                VardiologioDto = vardiologio;
                // Employees whose changes were rejected get one error toast each, built from their
                // description and message.
                if (VardiologioDto.NotSavedErgazomenoiWithErrors.Any())
                {
                    foreach (var err in VardiologioDto.NotSavedErgazomenoiWithErrors)
                    {
                        Toaster.Error($"{err.ErgazomenosDescription} {err.ErrorMessage}");
                    }
                }
            }
            // Runs even when the save returns null, rebuilding the view models from the DTO
            // already held.
            KeliVardiasVms = (from x in VardiologioDto.KeliVardiasDtos
                              select new KeliVardiasVm(x)).OrderBy(kVm => kVm.Dto.Perigrafi).ToList();
            _BuildVisibleKeliaRelatedStuff();
        }

        /// <summary>
        /// Once the employee list has data, it becomes the state service's set of available
        /// employees. Without the component or its data nothing changes.
        /// </summary>
        public void OnLoadErgazomenoiSubsetCompleted(SubsetRequest subsetRequest)
        {
            if (ErgazomenoiListComponent == null)
                return;
            if (ErgazomenoiListComponent.Subset?.Data == null)
                return;
            _vardiologioStateService.SetAvailableErgazomenoi(ErgazomenoiListComponent.Subset.Data);
        }

        /// <summary>
        /// The filter is written into the shared request first, so the grid reload and the list
        /// component both query with it. The two loads then run concurrently.
        /// </summary>
        public async Task OnErgazomenosFilterChanged(PropertyFilter propertyFilter)
        {
            FilterHelper.SetFilter(ErgazomenoiSubsetRequest, propertyFilter);

            var tasks = new List<Task>
            {
                LoadVardiologio()
            };
            if (ErgazomenoiListComponent != null)
            {
                tasks.Add(ErgazomenoiListComponent.OnFiltersChanged(propertyFilter));
            }

            await Task.WhenAll(tasks);
        }

        /// <summary>
        /// Same as the single-filter version, applying every filter before either load starts.
        /// </summary>
        public async Task OnErgazomenosFiltersChanged(params PropertyFilter[] propertyFilters)
        {
            foreach (var propertyFilter in propertyFilters)
            {
                FilterHelper.SetFilter(ErgazomenoiSubsetRequest, propertyFilter);
            }

            var tasks = new List<Task>
            {
                LoadVardiologio()
            };
            if (ErgazomenoiListComponent != null)
            {
                tasks.Add(ErgazomenoiListComponent.OnFiltersChanged(propertyFilters));
            }

            await Task.WhenAll(tasks);
        }
        private void OnApokrypsiTopothetimenonEnabled(bool isEnabled)
        {
            IsApokrypsiTopothetimenonEnabled = isEnabled;
        }


        /// <summary>
        /// Compares the weekly minutes of the timetable, converted to hours, with the hours the
        /// state service holds for the employee. Example: 2400 minutes gives 40, so only exactly 40
        /// hours counts, while 2430 minutes needs 40.5. With no timetable it returns false.
        /// </summary>
        private bool _exeiSympliroseisTisOresTisEvdomadas(int ergazomenosId)
        {
            if (SelectedOrario is null)
                return false;
            var ores = _vardiologioStateService.GetOresErgazomenouEvdomadas(ergazomenosId);
            return Decimal.Divide(SelectedOrario.LeptaEvdomadiaios, 60) == ores;
        }
        private async Task OnEtosChanged(int etos)
        {
            // Unsaved cell changes block the switch, and a toast asks the user to save or revert
            // first.
            if (VardiologioHasChanges())
            {
                Toaster.Error("Έχετε μη-αποθηκευμένες αλλαγές. " +
                              "Παρακαλώ αποθηκεύστε ή πατήστε το κουμπί της Αναίρεσης Αλλαγών " +
                              "για να μπορέσετε να μεταβέιτε σε άλλο Έτος");
                return;
            }

            SelectedEtos = etos;
            Evdomades = Evdomada.GetEvdomadesEtous(SelectedEtos);
            var currentKey = Evdomada.GetEvdomadaImeras(DateTime.Now).Key;
            // If today's week is not among the chosen year's weeks, the first week of that year is
            // used, or a null key when the list is empty.
            if (Evdomades.Any(x => x.Key == currentKey) == false)
            {
                currentKey = Evdomades.FirstOrDefault()?.Key;
            }
            await OnEvdomadaChangedAsync(currentKey);
        }
        /// <summary>
        /// Returns the live set stored for the day when present, so callers that modify it change
        /// the stored blocks. Missing days and an unset dictionary yield a fresh empty set.
        /// </summary>
        private HashSet<int> GetOverallBlockedErgazomenoiIdsImeras(DateTime imera)
        {
            if (OverallBlockedErgazomenosIds is null)
            {
                return new HashSet<int>();
            }
            if (OverallBlockedErgazomenosIds.TryGetValue(imera, out var retHashSet))
            {
                return retHashSet;
            }
            return new HashSet<int>();
        }
        /// <summary>
        /// False when no grid is loaded, since the null view-model list yields no match.
        /// </summary>
        private bool VardiologioHasChanges()
            => KeliVardiasVms?.Any(k => k.HasChanges) == true;
    }
}

using System;
using System.Collections.Generic;
using Microsoft.AspNetCore.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components
{
    /// <summary>
    /// Stores a number of <see cref="AppFiltersState"/> instances each referred by a string key
    /// </summary>
    public partial class AppFiltersStateStore : IDisposable
    {
        #region Injectables

        [Inject]
        public Navigation Navigation { get; set; }

        [Inject]
        public NavigationManager NavigationManager { get; set; }

        #endregion
        #region Cascading Parameters
        /// <summary>
        /// The child content of the <see cref="AppFiltersStateStore"/>
        /// </summary>
        [Parameter]
        public RenderFragment ChildContent { get; set; }

        #endregion

        #region Properties

        /// <summary>
        /// Stores a reference to a filter state instance for each key (typically an object type)
        /// </summary>
        public Dictionary<string, AppFiltersState> AppFiltersStateDictionary { get; set; }

        #endregion

        #region Methods

        /// <summary>
        /// When initialized stores a number of <see cref="AppFiltersState"/> instances
        /// to the <see cref="AppFiltersStateDictionary"/>.
        /// These <see cref="AppFiltersState"/> instances will hold the respective grid state
        /// and filters state.
        /// </summary>
        protected override void OnInitialized()
        {
            // The dictionary is rebuilt on every initialization, so all saved filter and grid
            // state lives only as long as this component instance.
            AppFiltersStateDictionary = new Dictionary<string, AppFiltersState>();
            _SetOrganogrammaConfig();
            _SetProsopikoConfig();
            _SetMisthodosiaConfig();
        }

        /// <summary>
        /// Sets the respective filter state configurations for the 'Organogramma' ('Οργανόγραμμα') Module
        /// </summary>
        private void _SetOrganogrammaConfig()
        {
            // This entry uses the same routes as the Prosopiko employee list but is kept under its
            // own key, so each module keeps its own filters.
            AppFiltersState ergazomenosOrganogrammaListFiltersState = new AppFiltersState
            {
                SetSavedStateIfNavigatedFromRouteIsIn = new List<string> { "/Ergazomenos/" },
                SetComponentStateIfNavigatedFromRouteIsIn = new List<string> { "/Ergazomenoi/" }
            };
            // TryAdd keeps the first entry for a key and ignores later ones, so a key repeated in
            // a later module method does not replace the earlier configuration.
            AppFiltersStateDictionary.TryAdd("ErgazomenosOrganogrammaList", ergazomenosOrganogrammaListFiltersState);

            AppFiltersState theseisInnerListFilterState = new AppFiltersState
            {
                SetSavedStateIfNavigatedFromRouteIsIn = new List<string> { "/Thesi/" },
                SetComponentStateIfNavigatedFromRouteIsIn = new List<string> { "/Thesi/" }
            };
            AppFiltersStateDictionary.TryAdd("TheseisInnerList", theseisInnerListFilterState);

            AppFiltersState monadesListFilterState = new AppFiltersState
            {
                SetSavedStateIfNavigatedFromRouteIsIn = new List<string> { "/Monada/" },
                SetComponentStateIfNavigatedFromRouteIsIn = new List<string> { "/Monada/" }
            };
            AppFiltersStateDictionary.TryAdd("MonadesList", monadesListFilterState);
        }

        /// <summary>
        /// Sets the respective filter state configurations for the 'Prosopiko' ('Προσωπικό') Module
        /// </summary>
        private void _SetProsopikoConfig()
        {
            AppFiltersState ergazomenosProsopikoListFiltersState = new AppFiltersState
            {
                SetSavedStateIfNavigatedFromRouteIsIn = new List<string> { "/Ergazomenos/" },
                SetComponentStateIfNavigatedFromRouteIsIn = new List<string> { "/Ergazomenoi/" }
            };
            AppFiltersStateDictionary.TryAdd("ErgazomenosProsopikoList", ergazomenosProsopikoListFiltersState);

            // The key "AdeiologioList" differs from the local variable name, so callers must use
            // the key as written here.
            AppFiltersState aitisiAdeiasListFiltersState = new AppFiltersState
            {
                SetSavedStateIfNavigatedFromRouteIsIn = new List<string> { "/Adeiologio/AitisiAdeias/" },
                SetComponentStateIfNavigatedFromRouteIsIn = new List<string> { "/Adeiologio/AitisiAdeias/" }
            };
            AppFiltersStateDictionary.TryAdd("AdeiologioList", aitisiAdeiasListFiltersState);
        }

        /// <summary>
        /// Sets the respective filter state configurations for the 'Misthodosia' ('Μισθοδοσία') Module
        /// </summary>
        private void _SetMisthodosiaConfig()
        {
            // The "/m/" prefix keeps these routes apart from the plain "/Ergazomenos/" and
            // "/Ergazomenoi/" routes of the other modules.
            AppFiltersState ergazomenosMisthodosiaListFiltersState = new AppFiltersState
            {
                SetSavedStateIfNavigatedFromRouteIsIn = new List<string> { "/m/Ergazomenos/" },
                SetComponentStateIfNavigatedFromRouteIsIn = new List<string> { "/m/Ergazomenoi/" }
            };
            AppFiltersStateDictionary.TryAdd("ErgazomenosMisthodosiaList", ergazomenosMisthodosiaListFiltersState);

            // These routes have no leading slash, unlike the other entries, so any prefix check
            // against them matches differently.
            AppFiltersState ypologismosMisthodosiasListFiltersState = new AppFiltersState
            {
                SetSavedStateIfNavigatedFromRouteIsIn = new List<string> { "m/ypologismoi-misthodosias/" },
                SetComponentStateIfNavigatedFromRouteIsIn = new List<string> { "m/ypologismoi-misthodosias/" }
            };
            AppFiltersStateDictionary.TryAdd("YpologismosMisthodosiasList", ypologismosMisthodosiasListFiltersState);
        }

        /// <summary>
        /// Gets the stored <see cref="AppFiltersState"/> for the provided filters section
        /// from the <see cref="AppFiltersStateDictionary"/> Dictionary.
        /// Returns null if the provided filters section doesn't exist in the Dictionary.
        /// </summary>
        /// <param name="filtersSection">Key of the Dictionary</param>
        /// <returns>Stored <see cref="AppFiltersState"/> or null</returns>
        public AppFiltersState GetState(string filtersSection)
        {
            // Callers must handle null, since only the keys registered in OnInitialized are ever
            // present.
            if (AppFiltersStateDictionary.TryGetValue(filtersSection, out AppFiltersState resultDictionaryElement))
                return resultDictionaryElement;
            else
                return null;
        }

        /// <summary>
        /// Sets the state of the <see cref="AppFiltersState"/> in the <see cref="AppFiltersStateDictionary"/>
        /// Dictionary that is located by the given <paramref name="filtersSection"/>
        /// <br/>
        /// If the given key doesn't exist then nothin happens
        /// </summary>
        /// <param name="filtersSection">In witch section of the filter state dictionary is this state</param>
        /// <param name="subsetRequest">The new <see cref="SubsetRequest"/> to set to the <see cref="AppFiltersState.SubsetRequest"/> of the <see cref="AppFiltersStateDictionary"/> entry
        /// <br/>(Null is valid)
        /// </param>
        /// <param name="additionalInfo">Additional info to be stored on the respective <see cref="AppFiltersState"/> instance</param>
        public void SetState(string filtersSection, FenraRo.AnthropinoDynamiko.DataModel.SubsetRequest subsetRequest, Dictionary<string, object> additionalInfo = null)
        {
            // An unknown section key is ignored silently, so a typo in the key drops the state
            // without any error.
            if(AppFiltersStateDictionary.TryGetValue(filtersSection, out AppFiltersState stateEntry))
            {
                // A null request leaves the saved request as it is instead of clearing it; the
                // clone keeps later edits by the caller out of the stored state.
                if(subsetRequest != null)
                    stateEntry.SubsetRequest = subsetRequest.Clone();

                if (additionalInfo != null)
                {
                    System.Console.WriteLine("Saved Additional Info: " + Newtonsoft.Json.JsonConvert.SerializeObject(stateEntry.AdditionalInfo));
                    System.Console.WriteLine("Setting Additional Info with: " + Newtonsoft.Json.JsonConvert.SerializeObject(additionalInfo));
                    // Entries are merged key by key: a new key is added, an existing key is
                    // overwritten, and keys not passed in are kept, so old additional info is
                    // never cleared here.
                    foreach (var additionalInfoPair in additionalInfo)
                    {
                        // Add would throw on a key that already exists, so the key is checked
                        // first.
                        if (stateEntry.AdditionalInfo.ContainsKey(additionalInfoPair.Key))
                        {
                            stateEntry.AdditionalInfo[additionalInfoPair.Key] = additionalInfoPair.Value;
                        }
                        else
                        {
                            stateEntry.AdditionalInfo.Add(additionalInfoPair.Key, additionalInfoPair.Value);
                        }
                    }
                }
            }
        }

        #region Disposal

        /// <summary>
        /// Dispose does nothing, and the dictionary goes away with the component.
        /// </summary>
        public void Dispose()
        {

        }

        #endregion

        #endregion
    }
}

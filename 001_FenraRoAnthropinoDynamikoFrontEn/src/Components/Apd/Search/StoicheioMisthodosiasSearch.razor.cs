/*
 * Renders a picker for StoicheioMisthodosiasProtypoDto records, optionally preceded by a group
 * picker that narrows that list. The group combo fetches every group flagged
 * TaStoicheiaPrepeiNaStalounApd from StoicheioMisthodosiasOmadaHttpService and pages and filters
 * it in memory. The element combo pages remotely through StoicheiaMisthodosiasHttpService,
 * restricted on every read to the current group and to DenPaeiApd false, and waits 500 ms before
 * sending a read that carries typed filters. Choosing a group clears any chosen element, reports
 * the group record to the parent and makes the element combo read again. Choosing an element
 * reports its id and descriptive fields as a string dictionary, looked up in the Subset field or
 * fetched by id.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Rendering;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.Abstractions;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using Telerik.Blazor.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using Microsoft.Extensions.Logging;
using Telerik.Blazor;
using Telerik.DataSource.Extensions;
using Newtonsoft.Json;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Apd.Search
{
    [Layout(typeof(LayoutChooser))]
    public class StoicheioMisthodosiasSearch : ComponentBase
    {
        #region Parameters
        /// <summary>
        /// CSS class given to the wrapping div of each combo, so both the group and the element
        /// combo share it.
        /// </summary>
        [Parameter]
        public string Class { get; set; } = "col-12";
        /// <summary>
        /// Selected element id, where 0 means none; the parent can set it, and
        /// OnSelectedStoicheioChanged also writes it directly when the user picks or clears.
        /// </summary>
        [Parameter]
        public int StoicheioSelectedId
        {
            get => _stoicheioSelectedId;

            set
            {
                if (value == _stoicheioSelectedId)
                {
                    return;
                }

                _stoicheioSelectedId = value;
            }
        }
        /// <summary>
        /// Selected group id, where 0 means none; it is sent as the group filter on each element
        /// read, even when ShowOmada is false.
        /// </summary>
        [Parameter]
        public int OmadaSelectedId
        {
            get => _omadaSelectedId;

            set
            {
                if (value == _omadaSelectedId)
                {
                    return;
                }

                _omadaSelectedId = value;
            }
        }

        /// <summary>
        /// Receives the whole group record, looked up in SubsetOmades, instead of an int; it is not
        /// raised when the group is cleared to 0.
        /// </summary>
        [Parameter]
        public EventCallback<StoicheioMisthodosiasOmadaListDto> OmadaSelectedIdChanged { get; set; }
        /// <summary>
        /// Receives keys StoicheioMisthodosiasId, KodikosTaldevel, AAEmfanisis and Syntomografia;
        /// the last three are null when the element is cleared or not found.
        /// </summary>
        [Parameter]
        public EventCallback<Dictionary<string, string>> StoicheioSelectedIdChanged { get; set; }
        [Parameter]
        public bool Disabled { get; set; }
        [Parameter]
        public bool ShowOmada { get; set; } = false;
        #endregion Parameters

        #region InjectedServices


        [Inject]
        public StoicheiaMisthodosiasHttpService StoicheiaMisthodosiasHttpService { get; set; }
        [Inject]
        public StoicheioMisthodosiasOmadaHttpService StoicheioMisthodosiasOmadaHttpService { get; set; }




        #endregion InjectedServices

        #region LocalVariables
        /// <summary>
        /// Example: with Disabled false, ShowOmada true and OmadaSelectedId 0 the element combo is
        /// disabled; with ShowOmada false only Disabled counts.
        /// </summary>
        public bool DisabledProtypo
        {
            get => Disabled || (ShowOmada && OmadaSelectedId == 0);
        }
        /// <summary>
        /// Holds the latest group read; OnSelectedOmadaChanged finds the chosen group's record
        /// here.
        /// </summary>
        protected virtual Subset<StoicheioMisthodosiasOmadaListDto> SubsetOmades { get; set; }
        /// <summary>
        /// Replaced by each element read and by GetModelFromValue, so it holds one page or a single
        /// row.
        /// </summary>
        protected virtual Subset<StoicheioMisthodosiasProtypoDto> Subset { get; set; }
        public bool IsLoading { get; set; }
        /// <summary>
        /// Filled by the reference capture during rendering; OnSelectedOmadaChanged calls Rebind on
        /// it.
        /// </summary>
        public TelerikMultiColumnComboBox<StoicheioMisthodosiasProtypoDto, int> StoicheiaComboBox;
        protected SubsetRequest SubsetRequestOmada;

        /// <summary>
        /// Shared by successive element reads so a newer filtered read can cancel the delay of an
        /// older one.
        /// </summary>
        private CancellationTokenSource TokenSource = new CancellationTokenSource();

        private int _stoicheioSelectedId;
        private int _omadaSelectedId;




        #endregion LocalVariables

        /// <summary>
        /// Runs before the first render, so the request and both subsets exist before either combo
        /// raises OnRead.
        /// </summary>
        protected override void OnInitialized()
        {
            InitializeSubsetAndLoadData();
        }


        /// <summary>
        /// Every read sends SubsetRequestOmada again, so the group list is refetched on each open
        /// or filter change rather than cached.
        /// </summary>
        protected async Task OnOmadaComboRead(ComboBoxReadEventArgs args)
        {
            IsLoading = true;

            SubsetOmades = await StoicheioMisthodosiasOmadaHttpService.GetSubset<StoicheioMisthodosiasOmadaListDto>(SubsetRequestOmada, "GetListSubset");

            IsLoading = false;

            // Example: type "A", KodikosTaldevel 12, KodikosEmfanisis 3, Sintomografia "XYZ" gives
            // Perigrafi "(A) 12-3-XYZ", the text the combo shows and its Contains filter searches.
            var result = SubsetOmades.Data.Select(x => new ComboboxItem()
            {
                Id = x.Id,
                Perigrafi = $"({x.TyposOmadasPerigrafi}) {x.KodikosTaldevel}-{x.KodikosEmfanisis}-{x.Sintomografia}"
            }).ToList().ToDataSourceResult(args.Request);

            args.Data = result.Data;
            args.Total = result.Total;
        }

        /// <summary>
        /// Translates the combo's paging and typed filters into a SubsetRequest and returns one
        /// page plus the filtered total.
        /// </summary>
        protected async Task OnStoicheiaGetRemoteData(MultiColumnComboBoxReadEventArgs args)
        {
            var subsetRequest = new SubsetRequest()
            {
                StartIndex = args.Request.Skip,
                Length = args.Request.PageSize == 0 && _stoicheioSelectedId == 0 ? 5 : args.Request.PageSize,
                Filters = new List<PropertyFilter>()
                                {
                                    new PropertyFilter(nameof(StoicheioMisthodosiasProtypoDto.OmadaStoicheiouMisthodosiasId), OmadaSelectedId.ToString()),
                                    new PropertyFilter(nameof(StoicheioMisthodosiasProtypoDto.DenPaeiApd), false.ToString())
                                },
                Sorts = new List<PropertySort>()
            };

            // Only reads whose filter list is non-null get the conversion and the 500 ms wait; a
            // null list goes straight to the service.
            if (args.Request.Filters is not null)
            {
                foreach (var baseFilter in args.Request.Filters)
                {
                    if (baseFilter is not null)
                    {
                        // Convert the model cascade filter to a model custom filter.
                        // The reason is the FenraRo.AnthropinoDynamiko.DataModel.SubsetRequest does not support cascade filter.

                        dynamic filter = JsonConvert.DeserializeObject(JsonConvert.SerializeObject(baseFilter));
                        // Member and Value are read off the JSON round trip as dynamic; a missing
                        // one stays null and a non-string value becomes its text form.
                        dynamic filterMemberToString = filter.Member?.ToString();
                        dynamic filterValueToString = filter.Value?.ToString();

                        subsetRequest.Filters.Add(new PropertyFilter(filterMemberToString, filterValueToString));
                    }
                }

                // Cancelling the previous source makes the older read's Task.Delay throw
                // TaskCanceledException, so it ends without fetching; typing "a", "ab", "abc"
                // within 500 ms sends only the "abc" request.
                TokenSource.Cancel();
                TokenSource.Dispose();
                TokenSource = new CancellationTokenSource();
                var token = TokenSource.Token;
                await Task.Delay(500, token);
            }

            IsLoading = true;

            // Overwrites Subset, which OnSelectedStoicheioChanged later searches for the chosen
            // row.
            Subset = await StoicheiaMisthodosiasHttpService.GetSubset<StoicheioMisthodosiasProtypoDto>(subsetRequest, "GetListSubset");

            IsLoading = false;

            args.Data = Subset.Data;
            // FilteredLength rather than the page size, so virtual scrolling knows how many rows
            // match all filters.
            args.Total = Subset.FilteredLength;
        }

        /// <summary>
        /// Ignores a repeat of the current group; otherwise updates the group, clears the element
        /// and refreshes the element list.
        /// </summary>
        public async Task OnSelectedOmadaChanged(int omadaId)
        {
            if (OmadaSelectedId != omadaId)
            {
                OmadaSelectedId = omadaId;
                // Clearing first means the parent hears that the element was cleared before it
                // hears the new group.
                if (StoicheioSelectedId != 0)
                {
                    await OnSelectedStoicheioChanged(0);
                }

                if (OmadaSelectedId > 0)
                {
                    // FirstOrDefault yields null when the id is not in the last group read, and
                    // that null is passed to the parent.
                    StoicheioMisthodosiasOmadaListDto omadaSelected = SubsetOmades.Data.FirstOrDefault(e => e.Id == OmadaSelectedId);

                    await OmadaSelectedIdChanged.InvokeAsync(omadaSelected);
                }

                // Rebind makes the element combo call OnStoicheiaGetRemoteData again, now filtered
                // by the new group; it needs the captured reference from a render.
                StoicheiaComboBox.Rebind();
            }
        }

        /// <summary>
        /// Sets the element id and reports it to the parent together with its descriptive fields.
        /// </summary>
        public async Task OnSelectedStoicheioChanged(int stoicheioId)
        {
            StoicheioSelectedId = stoicheioId;

            // Subset holds only the last page or mapper result, so an element not in it is read by
            // its id; a cleared element (0) sends null descriptive values.
            var stoicheioMisthodosiasAPD = Subset.Data.FirstOrDefault(e => e.Id == StoicheioSelectedId) ?? (StoicheioSelectedId == 0 ? null : await GetModelFromValue(StoicheioSelectedId));

            // Values are strings; KodikosTaldevel is converted with ToString, and ?. yields null
            // for all three when no row was found.
            await StoicheioSelectedIdChanged.InvokeAsync(new Dictionary<string, string>()
            {
                { "StoicheioMisthodosiasId" , StoicheioSelectedId.ToString()} ,
                { "KodikosTaldevel" , stoicheioMisthodosiasAPD?.KodikosTaldevel.ToString()} ,
                { "AAEmfanisis" , stoicheioMisthodosiasAPD?.AAEmfanisis} ,
                { "Syntomografia" , stoicheioMisthodosiasAPD?.Syntomografia}
            });
        }

        protected void InitializeSubsetAndLoadData()
        {
            // One request with Length 9999 loads all groups whose elements must be sent. The group
            // read reuses this request and applies the combo's filter to the loaded list.
            SubsetRequestOmada = new SubsetRequest()
            {
                StartIndex = 0,
                Length = 9999,
                Filters = new List<PropertyFilter>()
                         {
                             new PropertyFilter(nameof(StoicheioMisthodosiasOmadaListDto.TaStoicheiaPrepeiNaStalounApd), "true")
                         },
                Sorts = new List<PropertySort>()
            };

            // Empty subsets keep lookups in Subset.Data and SubsetOmades.Data working before any
            // read completes.
            SubsetOmades = new Subset<StoicheioMisthodosiasOmadaListDto>();
            Subset = new Subset<StoicheioMisthodosiasProtypoDto>();
        }

        /// <summary>
        /// Value mapper for the multi-column combo. It looks up a single element by Id when the
        /// value is not in the loaded page. It replaces Subset with this one-row result, so later
        /// lookups in OnSelectedStoicheioChanged search only that row until the next read, and read
        /// any other element through this method. It returns null when no row matches.
        /// </summary>
        public async Task<StoicheioMisthodosiasProtypoDto> GetModelFromValue(int selectedValue)
        {
            // The id goes as text, like every other PropertyFilter value here.
            var filter = new PropertyFilter(nameof(StoicheioMisthodosiasProtypoDto.Id), selectedValue.ToString());
            var filters = new List<PropertyFilter>() { filter };

            // Only the Id filter is sent, without group or DenPaeiApd, so the element resolves
            // even if it lies outside the current group.
            var subsetRequest = new SubsetRequest()
            {
                Filters = filters,
                Length = 1,
            };

            IsLoading = true;

            Subset = await StoicheiaMisthodosiasHttpService.GetSubset<StoicheioMisthodosiasProtypoDto>(subsetRequest, "GetListSubset");

            IsLoading = false;

            // Re-checks the id on the returned row, giving null when the service returns nothing
            // matching.
            return Subset.Data.FirstOrDefault(x => x.Id == selectedValue);
        }

        /// <summary>
        /// Sequence numbers are constant literals; the ShowOmada branch uses 2 to 15, so the
        /// element combo keeps 16 onward and its identity whether or not the branch renders.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The loader is rendered first and shows IsLoading as it was when this render ran.
            builder.OpenComponent<EgLoader>(0);
            builder.AddAttribute(1, "IsLoading", IsLoading);
            builder.CloseComponent();

            if (ShowOmada)
            {
                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", Class);
                builder.AddMarkupContent(4, "<label class=\"d-flex align-items-center\">\r\n\t\t\tΟμάδα Στοιχείου Μισθοδοσίας (ΑΑ-ΑΑ Εμφάνισης-Συντομογραφία)\r\n\t\t</label>\r\n\t\t");
                builder.OpenComponent<TelerikComboBox<ComboboxItem, int>>(5);
                builder.AddAttribute(6, "Placeholder", "Επιλογή...");
                builder.AddAttribute(7, "ValueField", "Id");
                builder.AddAttribute(8, "TextField", "Perigrafi");
                builder.AddAttribute(9, "Value", OmadaSelectedId);
                // ValueChanged goes through OnSelectedOmadaChanged instead of writing the field,
                // so each group change also clears, notifies and rebinds.
                builder.AddAttribute(10, "ValueChanged", EventCallback.Factory.Create<int>(this, OnSelectedOmadaChanged));
                builder.AddAttribute(11, "OnRead", EventCallback.Factory.Create<ComboBoxReadEventArgs>(this, OnOmadaComboRead));
                builder.AddAttribute(12, "Filterable", true);
                builder.AddAttribute(13, "FilterOperator", StringFilterOperator.Contains);
                builder.AddAttribute(14, "ClearButton", true);
                builder.AddAttribute(15, "Class", "w-100");
                builder.CloseComponent();
                builder.CloseElement();
            }

            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", Class);
            builder.AddMarkupContent(18, "<label class=\"d-flex align-items-center\">\r\n\t\tΣτοιχείο Μισθοδοσίας\r\n\t</label>\r\n\t");
            builder.OpenComponent<TelerikMultiColumnComboBox<StoicheioMisthodosiasProtypoDto, int>>(19);
            builder.AddAttribute(20, "Placeholder", "Επιλογή...");
            // With virtual scrolling, this page size is what OnStoicheiaGetRemoteData receives as
            // args.Request.PageSize, with Skip moving as the user scrolls.
            builder.AddAttribute(21, "PageSize", 20);
            builder.AddAttribute(22, "OnRead", EventCallback.Factory.Create<MultiColumnComboBoxReadEventArgs>(this, OnStoicheiaGetRemoteData));
            builder.AddAttribute(23, "Filterable", true);
            builder.AddAttribute(24, "FilterOperator", StringFilterOperator.Contains);
            builder.AddAttribute(25, "ScrollMode", DropDownScrollMode.Virtual);
            builder.AddAttribute(26, "ListHeight", "20");
            builder.AddAttribute(27, "ItemHeight", 30m);
            builder.AddAttribute(28, "ClearButton", true);
            builder.AddAttribute(29, "AllowCustom", false);
            // Disabled while no group is chosen in group mode or when the parent disables it.
            builder.AddAttribute(30, "Enabled", !DisabledProtypo);
            builder.AddAttribute(31, "Class", "w-100");
            builder.AddAttribute(32, "ValueField", "Id");
            builder.AddAttribute(33, "TextField", "Syntomografia");
            builder.AddAttribute(34, "Value", StoicheioSelectedId);
            builder.AddAttribute(35, "ValueChanged", EventCallback.Factory.Create<int>(this, OnSelectedStoicheioChanged));
            // Lets the combo resolve a Value that is not on the loaded page by fetching that
            // single row.
            builder.AddAttribute(36, "ValueMapper", new Func<int, Task<StoicheioMisthodosiasProtypoDto>>(GetModelFromValue));
            // Each column's Field must match a StoicheioMisthodosiasProtypoDto property name,
            // since the combo reads the value through that name.
            builder.AddAttribute(37, "MultiColumnComboBoxColumns", (RenderFragment)(columns =>
            {
                columns.OpenComponent<MultiColumnComboBoxColumn>(38);
                columns.AddAttribute(39, "Field", "Syntomografia");
                columns.AddAttribute(40, "Title", "Συντομογραφία");
                columns.AddAttribute(41, "Width", "200px");
                columns.CloseComponent();
                columns.AddMarkupContent(42, "\r\n\t\t\t");
                columns.OpenComponent<MultiColumnComboBoxColumn>(43);
                columns.AddAttribute(44, "Field", "KodikosTaldevel");
                columns.AddAttribute(45, "Title", "Κωδ. Εγκρ.");
                columns.AddAttribute(46, "Width", "100px");
                columns.CloseComponent();
                columns.AddMarkupContent(47, "\r\n\t\t\t");
                columns.OpenComponent<MultiColumnComboBoxColumn>(48);
                columns.AddAttribute(49, "Field", "AAEmfanisis");
                columns.AddAttribute(50, "Title", "Α/Α Εμφάνισης");
                columns.AddAttribute(51, "Width", "100px");
                columns.CloseComponent();
                columns.AddMarkupContent(52, "\r\n\t\t\t");
                columns.OpenComponent<MultiColumnComboBoxColumn>(53);
                columns.AddAttribute(54, "Field", "OmadasTyposPerigrafi");
                columns.AddAttribute(55, "Title", "Τύπος");
                columns.AddAttribute(56, "Width", "150px");
                columns.CloseComponent();
            }));
            // Stores the rendered combo so OnSelectedOmadaChanged can call Rebind on it.
            builder.AddComponentReferenceCapture(57, value => StoicheiaComboBox = (TelerikMultiColumnComboBox<StoicheioMisthodosiasProtypoDto, int>)value);
            builder.CloseComponent();
            builder.CloseElement();
        }




    }
}

/*
 * Renders a routed Blazor page that attaches one or more uploaded files, as documents of a chosen
 * type, to many employees at once, and shows the server's progress while it works. The user first
 * picks what the documents relate to, which narrows the document types on offer, then a type, the
 * employees (through a selection modal), the files and any extra dates or change details. All of
 * these choices are written into the single RequestDto. The page joins a SignalR group on start
 * and sends RequestDto through ProsopikoSignalrService when the user confirms. Progress events
 * then come back through MazikiProsthikiEggrafonProgressed, which drives a progress bar and, on
 * finish, shows the created documents and resets the form.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.Abstractions.DataModel;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Eggrafa;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using Sotsera.Blazor.Toaster;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ergazomenos;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi.MazikesEnergies
{
    /// <summary>
    /// The layout is chosen by LayoutChooser, and the route attribute makes the component reachable
    /// directly at this path. The class implements IAsyncDisposable so that the SignalR group and
    /// event subscription set up in OnInitializedAsync are released when the page goes away.
    /// </summary>
    [Microsoft.AspNetCore.Components.LayoutAttribute(typeof(LayoutChooser))]
    [Microsoft.AspNetCore.Components.RouteAttribute("/Diaxeirisi/MazikesEnergeiesMisthodosia/MazikiProsthikiEggrafou")]
    public class MazikiProsthikiEggrafou : ComponentBase,IAsyncDisposable
    {
        /// <summary>
        /// Holds the grid of selected employees. It is filled by the reference capture in
        /// BuildErgazomenoiTab and stays null until that grid first renders, which is why
        /// RemoveAllErgazomenous and RemoveErgazomeno call Rebind through a null-conditional.
        /// </summary>
        public TelerikGrid<ErgazomenosProsopikoListDto> Grid = null!;

        /// <summary>
        /// These services are injected by Blazor before OnInitializedAsync runs, so the
        /// null-forgiving initialisers only silence warnings and are never read as null by the
        /// shown methods.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.InjectAttribute] public MazikesEnergiesHttpService MazikesEnergiesHttpService { get; set; } = null!;
        [global::Microsoft.AspNetCore.Components.InjectAttribute] public CacheListsService CacheListsService { get; set; } = null!;
        [global::Microsoft.AspNetCore.Components.InjectAttribute] public IToaster _toaster { get; set; } = null!;
        [global::Microsoft.AspNetCore.Components.InjectAttribute] public IProsopikoAppStateService _appStateSrv { get; set; } = null!;

        /// <summary>
        /// The SignalR service carries both the start request in OnProsthikiClicked and the
        /// progress event handled by MazikiProsthikiEggrafonProgressed. The two HTTP services are
        /// used only once, in OnInitializedAsync, to load lookup lists.
        /// </summary>
        [global::Microsoft.AspNetCore.Components.InjectAttribute] public ProsopikoSignalrService ProsopikoSignalrService { get; set; } = null!;
        [global::Microsoft.AspNetCore.Components.InjectAttribute] public PairsProsopikoHttpService PairsHttpService { get; set; } = null!;
        [global::Microsoft.AspNetCore.Components.InjectAttribute] public YpiresiaskesMetavolesHttpService MetavolesHttpService { get; set; } = null!;

        /// <summary>
        /// EidiEggrafou is filled once in OnInitializedAsync and is used later to look up
        /// descriptions and domain types by id. It only ever holds types with a description that
        /// are marked as addable in bulk.
        /// </summary>
        public List<EidosEggrafouDto> EidiEggrafou { get; set; } = null!;
        /// <summary>
        /// FilteredEidiEggrafou stays null until the first choice in the relation combo box. That
        /// is harmless because the document type combo box is disabled until
        /// RequestDto.AntistoixiEggrafon has a value.
        /// </summary>
        public List<EidosEggrafouDto> FilteredEidiEggrafou { get; set; } = null!;
        /// <summary>
        /// Key/description pairs for the relation combo box, built from the AntistoixiEggrafon enum
        /// values and their descriptions.
        /// </summary>
        public List<Pair<AntistoixiEggrafon, string>> AntistoixiEggrafonPairs { get; set; } = null!;
        public List<Pair<int, string>> EkpaideutikaIdrimata { get; set; } = null!;
        public List<Pair<int, string>> EidiMetavolis { get; set; } = null!;
        public List<ProelefsiMetavolisDto> ProelefseisMetavolis { get; set; } = null!;
        /// <summary>
        /// Holds the last progress report from the server while a run is in progress. It is null
        /// both before a run and after a finished one, and BuildRenderTree uses that null check to
        /// choose between the confirm button and the progress bar.
        /// </summary>
        public MazikiProsthikiEggrafonProgressDto? EnimerosiProgressDto { get; set; }

        /// <summary>
        /// The completion percentage is computed with integer division. For example, CurrentStep 3
        /// of AllSteps 8 gives 300 / 8 = 37, and AllSteps 0 gives 0 instead of a division by zero.
        /// It dereferences EnimerosiProgressDto without a check, and in the shown code it is read
        /// only inside the render branch that has already checked that value for null.
        /// </summary>
        public int ProgressBarValue =>
            EnimerosiProgressDto!.AllSteps > 0 ? EnimerosiProgressDto.CurrentStep * 100 / EnimerosiProgressDto.AllSteps : 0;


        /// <summary>
        /// IsLoading is true only while HandleFileUpload is reading files, and the EgLoader
        /// component at the top of the page displays it.
        /// </summary>
        public bool IsLoading { get; set; } = false;
        public bool IsOdigiesModalOpen { get; set; } = false;
        /// <summary>
        /// This flag is passed down to OrganogrammaFilters and written back by that component
        /// through IsSettingUpComponentChanged. This page only relays it and never reads it for its
        /// own logic.
        /// </summary>
        public bool IsSettingUpOrganogrammaFilters { get; set; } = false;
        public bool IsErgazomenoiModalOpen { get; set; } = false;
        /// <summary>
        /// This list is kept as full list rows so the grid can show names and codes. The request
        /// itself carries only their ids in RequestDto.ErgazomenoiFilters.ErgazomenoiIds, and each
        /// selection change writes to both.
        /// </summary>
        public List<ErgazomenosProsopikoListDto>? SelectedErgazomenoi { get; set; } = new List<ErgazomenosProsopikoListDto>();

        /// <summary>
        /// These are the ids of the documents created by the last finished run, copied from the
        /// final progress report. When it is non-empty and no run is in progress, the page lists
        /// those documents through ArxeiaFullList. It is cleared on a new run or on a new relation
        /// choice so the old list disappears.
        /// </summary>
        public List<int>? EggrafaErgazomenoiCreatedIds { get; set; }
        /// <summary>
        /// This property gates both the summary banner and the confirm button. It needs a relation,
        /// a document type, a non-empty employee filter and at least one file. Relation
        /// PtyxioMeVasiEkpaideutikoIdrima also needs an institution. Relation NeaEggrafiStoPym also
        /// needs a change kind, a change origin, a non-empty description and an event date other
        /// than DateTime.MinValue. Any other relation skips those last two clauses.
        /// </summary>
        public bool IsReadyToUpload =>
            RequestDto.AntistoixiEggrafon != null &&
            RequestDto.EidosEggrafouId != 0 &&
            !RequestDto.ErgazomenoiFilters.IsEmpty &&
            RequestDto.EggrafaToUpload != null &&
            RequestDto.EggrafaToUpload.Count() > 0
            && (RequestDto.AntistoixiEggrafon != AntistoixiEggrafon.PtyxioMeVasiEkpaideutikoIdrima
                                  || RequestDto.EkpaideutikoIdrimaId != null)
            && ((RequestDto.AntistoixiEggrafon != AntistoixiEggrafon.NeaEggrafiStoPym) || (RequestDto.EggrafiPym.EidosMetavolis != default
                                                                                  && RequestDto.EggrafiPym.ProelefsiMetavolisId != 0
                                                                                  && !string.IsNullOrEmpty(RequestDto.EggrafiPym.Perigrafi)

                                                                                  && RequestDto.EggrafiPym.ImerominiaGegonotos != DateTime.MinValue));

        /// <summary>
        /// The handlers are registered before the lookup lists load. If a later await throws, the
        /// subscription already exists, and DisposeAsync still removes it.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            await registerToSignalR();
            // These two lists are built locally from enum descriptions, so they need no server
            // call. The other lists come from HTTP services or the cache.
            EidiMetavolis = EnumHelper.GetDescriptionsList<EidosMetavolis>();
            AntistoixiEggrafonPairs = EnumHelper.GetDescriptionsListEnum<AntistoixiEggrafon>();
            // The institution and change origin lists are loaded in full: an empty SubsetRequest
            // is passed, so the service call applies none of this page's filters.
            EkpaideutikaIdrimata = await PairsHttpService.GetEkpaideftikaIdrymata();
            ProelefseisMetavolis = await MetavolesHttpService.GetProelefseisMetavolis(new SubsetRequest());
            var allEidiEggrafou = await CacheListsService.GetAllEidiEggrafoyUnfilteredCached();
            // Only types with a non-empty Perigrafi are kept, because Perigrafi is the text shown
            // in the combo box and in the summary. Types not flagged CanProstetheiMazika are
            // dropped so they can never be chosen here.
            EidiEggrafou = allEidiEggrafou.Where(ee => !string.IsNullOrEmpty(ee.Perigrafi) && ee.CanProstetheiMazika).ToList();
        }

        /// <summary>
        /// Runs when the hidden InputFile changes. It reads each chosen file fully into memory and
        /// replaces RequestDto.EggrafaToUpload with the new list. A second selection therefore
        /// replaces the first instead of adding to it.
        /// </summary>
        private async Task HandleFileUpload(InputFileChangeEventArgs e)
        {
            // The flag is set before the first await so the loader shows while files are read. The
            // finally block clears it even if a read throws, and the exception still propagates to
            // the caller.
            IsLoading = true;
            try
            {
                List<TaldevelByteArrayContentDto> filesList = new();
                // At most this many files are taken per selection.
                var maxAllowedFileCount = 10;
                // GetMultipleFiles throws when more files are chosen than its limit. Passing
                // FileCount sets the limit to the actual count so that call cannot fail, and Take
                // then keeps the first ten. For example, choosing 12 files uploads the first 10
                // and silently ignores 2.
                foreach (var file in e.GetMultipleFiles(e.FileCount).Take(maxAllowedFileCount))
                {
                    // The stream enforces the configured size limit. A larger file makes the copy
                    // below throw, which aborts the whole selection before EggrafaToUpload is
                    // assigned, so the earlier file list stays in place.
                    var stream = file.OpenReadStream(maxAllowedSize: _appStateSrv.FrontEndOptions.MaxAllowedUploadSizeInBytes);
                    var ms = new MemoryStream();
                    await stream.CopyToAsync(ms);
                    // Each file is kept as a byte array with its name and MIME type, so the whole
                    // selection is held in memory until the request is sent or replaced.
                    var bytes = ms.ToArray();
                    filesList.Add(new TaldevelByteArrayContentDto()
                    {
                        FileName = file.Name, MimeType = file.ContentType,
                        FileContent = bytes
                    });
                }

                // The list is assigned only after every file has been read, so a failure partway
                // never leaves a partly filled list in the request.
                RequestDto.EggrafaToUpload = filesList;
            }
            finally
            {
                IsLoading = false;
            }
        }

        /// <summary>
        /// Runs from the relation combo box's OnChange and reads RequestDto.AntistoixiEggrafon,
        /// which the ValueChanged handler has already written. It clears the chosen type and domain
        /// type because a type from another relation would no longer match. It then rebuilds
        /// FilteredEidiEggrafou from the types whose DmsDomainType name fits the new relation.
        /// </summary>
        private void OnAntistoixiEggrafonChanged()
        {
            // The result list from an earlier run is dropped here, so changing the relation also
            // hides the previous run's created documents.
            EggrafaErgazomenoiCreatedIds = null;
            RequestDto.EidosEggrafouId = 0;
            RequestDto.DmsDomainType = null;
            // The null-forgiving operator does not throw. If the relation is cleared to null, no
            // case matches and FilteredEidiEggrafou keeps its previous contents, while the type is
            // still reset to 0.
            switch (RequestDto.AntistoixiEggrafon!)
            {
                case AntistoixiEggrafon.KartelaErgazomenou:
                    FilteredEidiEggrafou = EidiEggrafou.Where(ee => ee.DmsDomainType.Name == "LoipaEggrafa").ToList();
                    break;
                case AntistoixiEggrafon.TeleutaiaSymvasi:
                    FilteredEidiEggrafou = EidiEggrafou.Where(ee => ee.DmsDomainType.Name == "SymvasiErgazomenou").ToList();
                    break;
                case AntistoixiEggrafon.TeleutaiaTopothetisi:
                    FilteredEidiEggrafou = EidiEggrafou.Where(ee => ee.DmsDomainType.Name == "Topothetisi").ToList();
                    break;
                case AntistoixiEggrafon.PtyxioMeVasiEkpaideutikoIdrima:
                    FilteredEidiEggrafou = EidiEggrafou.Where(ee => ee.DmsDomainType.Name == "TitlosSpoudonErgazomenou").ToList();
                    break;
                case AntistoixiEggrafon.NeaEggrafiStoPym:
                    // This case compares against the Name of the shared
                    // ProsopikoDmsDomainTypes.Metavoli value, whereas the other cases compare
                    // against string literals.
                    FilteredEidiEggrafou = EidiEggrafou.Where(ee => ee.DmsDomainType.Name == ProsopikoDmsDomainTypes.Metavoli.Name).ToList();
                    break;
            }
        }

        /// <summary>
        /// Runs from the type combo box's OnChange and copies the chosen type's DmsDomainType name
        /// into the request, so the request carries both the type id and its domain type name.
        /// </summary>
        private void OnEidosEggrafouChanged()
        {
            // The lookup searches the full EidiEggrafou list, not the filtered one. An id of 0, or
            // one not in the list, yields null, and DmsDomainType is then set to null.
            var selectedEidosEggrafou = EidiEggrafou.FirstOrDefault(ee => ee.Id == RequestDto.EidosEggrafouId);
            RequestDto.DmsDomainType = selectedEidosEggrafou is not null
                ? selectedEidosEggrafou.DmsDomainType.Name
                : null;
        }

        /// <summary>
        /// Repeats two of the IsReadyToUpload checks with error toasts before starting the run,
        /// because the button only appears when IsReadyToUpload is true. After the request is sent,
        /// the rest of the flow goes through MazikiProsthikiEggrafonProgressed, not through this
        /// method's return.
        /// </summary>
        private async Task OnProsthikiClicked()
        {
            // Each failed check shows one toast and returns, so only the first missing item is
            // reported and nothing is sent.
            if (RequestDto.ErgazomenoiFilters.IsEmpty)
            {
                _toaster.Error("Πρέπει να επιλέξετε εργαζομένους.");
                return;
            }

            // A null list and an empty list are both treated as no files.
            if ((RequestDto.EggrafaToUpload == null) || !RequestDto.EggrafaToUpload.Any())
            {
                _toaster.Error("Πρέπει να μεταφορτώσετε αρχεία.");
                return;
            }

            // Old created ids are cleared before starting so the results of the previous run
            // disappear while the new run reports progress.
            EggrafaErgazomenoiCreatedIds = null;
             // This call only starts the bulk addition over SignalR and returns. Steps, completion
             // and errors come back later through the OnMazikiProsthikiEggrafonProgressed event.
             await ProsopikoSignalrService.StartMazikiProsthikiEggrafon(RequestDto);
            StateHasChanged();
        }

        /// <summary>
        /// Handles each progress report pushed through ProsopikoSignalrService. It stores the
        /// report for the progress bar, and on the final report it keeps the created document ids,
        /// ends the run state and resets the form.
        /// </summary>
        private void MazikiProsthikiEggrafonProgressed(object? sender, MazikiProsthikiEggrafonProgressDto e)
        {
            EnimerosiProgressDto = e;
            // Only a report with Finished set ends the run. A report with only a stopping error
            // keeps EnimerosiProgressDto set, so the bar shows the error and the confirm button
            // stays hidden.
            if (EnimerosiProgressDto.Finished)
            {
                // These ids are copied before EnimerosiProgressDto is cleared on the next line, so
                // the result list can render afterwards.
                EggrafaErgazomenoiCreatedIds = EnimerosiProgressDto.EggrafaErgazomenonIds;
                // Setting the report to null switches the render from the progress bar to the
                // ArxeiaFullList of created documents. When the form is ready again, the confirm
                // button also returns.
                EnimerosiProgressDto = null;
                // The new request has the same shape as the property initialiser, with a new
                // change object, employee filter and empty file list. IsReadyToUpload is therefore
                // false straight after a finished run.
                RequestDto = new MazikiProsthikiEggrafouRequestDto()
                {
                    EggrafiPym = new YpiresiakiMetavoliDto(),
                    ErgazomenoiFilters = new OrganogrammaFiltersDto(),
                    EggrafaToUpload = new List<TaldevelByteArrayContentDto>()
                };
                _toaster.Success("Τα Έγγραφα προστέθηκαν.");
            }

            // StateHasChanged is called for every report, finished or not, because the report
            // arrives through a service event rather than a UI event, which would re-render on its
            // own.
            StateHasChanged();
        }

        /// <summary>
        /// Joins the group that carries the bulk document addition progress and subscribes the
        /// handler. DisposeAsync uses the same group name to leave, so the two names must stay
        /// equal.
        /// </summary>
        private async Task registerToSignalR()
        {
            await ProsopikoSignalrService.JoinGroupAsync("pub_maziki_prosthiki_eggrafon");
            ProsopikoSignalrService.OnMazikiProsthikiEggrafonProgressed += MazikiProsthikiEggrafonProgressed;
        }

        /// <summary>
        /// Reverses registerToSignalR: it leaves the group and unsubscribes. Without the
        /// unsubscription, the service would keep calling StateHasChanged on a page that is gone.
        /// </summary>
        public async ValueTask DisposeAsync()
        {
            await ProsopikoSignalrService.LeaveGroupAsync("pub_maziki_prosthiki_eggrafon");
            ProsopikoSignalrService.OnMazikiProsthikiEggrafonProgressed -= MazikiProsthikiEggrafonProgressed;
        }

        /// <summary>
        /// This is the single request object that every form control binds into. OnProsthikiClicked
        /// sends it, and it is replaced by a fresh instance of the same shape after each finished
        /// run. EggrafiPym, ErgazomenoiFilters and EggrafaToUpload start non-null so the bindings
        /// and checks can dereference them without null checks.
        /// </summary>
        public MazikiProsthikiEggrafouRequestDto RequestDto { get; set; } = new()
        {
            EggrafiPym = new YpiresiakiMetavoliDto(),
            ErgazomenoiFilters = new OrganogrammaFiltersDto(),
            EggrafaToUpload = new List<TaldevelByteArrayContentDto>()
        };

        /// <summary>
        /// Holds the filters reported by OrganogrammaFilters on the parameters tab. The same
        /// instance is passed to the ErgazomenosList in the employee modal.
        /// </summary>
        public FenraRo.AnthropinoDynamiko.DataModel.SubsetRequest SubsetRequest { get; set; } = new();


        /// <summary>
        /// This callback comes from ErgazomenosList when the user finishes choosing. It replaces
        /// the whole selection instead of merging it with the previous one. It stores the rows for
        /// the grid, writes only their ids into the request, and closes the modal.
        /// </summary>
        private void OnSelectedErgazomenoiChanged(List<ErgazomenosProsopikoListDto> ergazomenoiList)
        {
            SelectedErgazomenoi = ergazomenoiList;
            RequestDto.ErgazomenoiFilters.ErgazomenoiIds = ergazomenoiList.Select(e => e.Id).ToList();
            IsErgazomenoiModalOpen = false;
            StateHasChanged();
        }

        /// <summary>
        /// Empties both the rows and the request's ids. Clearing only the rows would leave the
        /// request targeting employees the user no longer sees.
        /// </summary>
        private void RemoveAllErgazomenous()
        {
            SelectedErgazomenoi = new List<ErgazomenosProsopikoListDto>();
            RequestDto.ErgazomenoiFilters.ErgazomenoiIds = new List<int>();
            // Rebind is needed because the grid's Data is rebuilt from SelectedErgazomenoi, and
            // the null-conditional skips it when the grid has not rendered yet.
            Grid?.Rebind();
            StateHasChanged();
        }

        /// <summary>
        /// Removes one employee by id from both the row list and the request's id list, so the
        /// grid, which shows only rows whose id is still in the request, and the count in the
        /// summary both drop by one.
        /// </summary>
        private void RemoveErgazomeno(int ergId)
        {
            SelectedErgazomenoi!.Remove(SelectedErgazomenoi.FirstOrDefault(e => e.Id == ergId));
            RequestDto.ErgazomenoiFilters.ErgazomenoiIds.Remove(RequestDto.ErgazomenoiFilters.ErgazomenoiIds.FirstOrDefault(e => e == ergId));
            Grid?.Rebind();
            StateHasChanged();
        }

        /// <summary>
        /// Builds the page: a loader, then a card holding the parameter and employee tabs, the
        /// summary and the confirm button. Below it are the progress bar or the created document
        /// list, then the help modal and the employee selection modal. The numbers passed to the
        /// builder are Blazor sequence numbers, which the renderer uses to match elements between
        /// renders. Each must stay tied to one place in the code.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<EgLoader>(0);
            builder.AddAttribute(1, "IsLoading", IsLoading);
            builder.CloseComponent();

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "card");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "card-header gradient-header py-1 d-flex flex-row");
            builder.OpenElement(7, "h4");
            builder.AddAttribute(8, "class", "card-title w-100 py-1 my-auto mr-auto d-flex align-items-center justify-content-between flex-wrap");
            builder.AddMarkupContent(9, "Μαζική Προσθήκη Εγγράφου - Παράμετροι Ενέργειας\r\n            ");
            builder.OpenElement(10, "button");
            builder.AddAttribute(11, "class", "btn btn-info btn-sm m-0 ml-1");
            builder.AddAttribute(12, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { IsOdigiesModalOpen = true; }));
            builder.AddMarkupContent(13, "<i class=\"fas fa-info-circle\"></i> ΟΔΗΓΙΕΣ ΧΡΗΣΗΣ");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "card-body");
            builder.OpenComponent<TelerikTabStrip>(17);
            // Each tab's content is produced by its own method wrapped as a RenderFragment, so
            // BuildParametroiTab and BuildErgazomenoiTab run with their own builders.
            builder.AddAttribute(18, "ChildContent", (RenderFragment)(tabsBuilder =>
            {
                tabsBuilder.OpenComponent<TabStripTab>(19);
                tabsBuilder.AddAttribute(20, "Title", "Επιλογή Παραμέτρων");
                tabsBuilder.AddAttribute(21, "ChildContent", (RenderFragment)BuildParametroiTab);
                tabsBuilder.CloseComponent();

                tabsBuilder.OpenComponent<TabStripTab>(289);
                tabsBuilder.AddAttribute(290, "Title", "Επιλογή Εργαζομένων");
                tabsBuilder.AddAttribute(291, "ChildContent", (RenderFragment)BuildErgazomenoiTab);
                tabsBuilder.CloseComponent();
            }));
            builder.CloseComponent();

            // The summary and the confirm button appear only once every required choice is made,
            // so the list of what will be added always reflects a complete request.
            if (IsReadyToUpload)
            {
                builder.OpenElement(369, "div");
                builder.AddAttribute(370, "class", "w-100 d-flex justify-content-center align-items-center alert alert-info");
                builder.AddMarkupContent(371, "Θα προστεθούν τα Έγγραφα ");
                builder.AddContent(372, string.Join(",", RequestDto.EggrafaToUpload.Select(e => e.FileName)));
                builder.AddMarkupContent(373, " με Είδος Εγγράφου ");
                // The null-forgiving dereference depends on IsReadyToUpload: the type id is
                // non-zero and was chosen from FilteredEidiEggrafou, which is a subset of
                // EidiEggrafou, so the lookup finds an entry.
                builder.AddContent(374, EidiEggrafou.FirstOrDefault(ee => ee.Id == RequestDto.EidosEggrafouId)!.Perigrafi);
                // Exactly one phrase is appended for the chosen relation. The five cases cover the
                // five relations that OnAntistoixiEggrafonChanged handles.
                switch (RequestDto.AntistoixiEggrafon)
                {
                    case AntistoixiEggrafon.KartelaErgazomenou:
                        builder.AddContent(375, " στις Καρτέλες Εργαζομένων");
                        break;
                    case AntistoixiEggrafon.TeleutaiaSymvasi:
                        builder.AddContent(376, " στις Ενεργές/Τελευταίες Συμβάσεις");
                        break;
                    case AntistoixiEggrafon.TeleutaiaTopothetisi:
                        builder.AddContent(377, " στις Ενεργές/Τελευταίες Τοποθετήσεις");
                        break;
                    case AntistoixiEggrafon.PtyxioMeVasiEkpaideutikoIdrima:
                        builder.AddContent(378, " στα Πτυχία");
                        break;
                    case AntistoixiEggrafon.NeaEggrafiStoPym:
                        builder.AddContent(379, " στο ΠΥΜ");
                        break;
                }
                builder.AddMarkupContent(380, " σε ");
                // The count comes from the request's ids, not from SelectedErgazomenoi. It
                // therefore reflects what will actually be sent, including removals made in the
                // grid.
                builder.AddContent(381, RequestDto.ErgazomenoiFilters.ErgazomenoiIds.Count());
                builder.AddMarkupContent(382, " Εργαζομένους");
                builder.CloseElement();

                // While a run is in progress, the button is hidden so the same request cannot be
                // started twice. It returns when the finished report clears EnimerosiProgressDto.
                if (EnimerosiProgressDto == null)
                {
                    builder.OpenElement(383, "div");
                    builder.AddAttribute(384, "class", "w-100 d-flex justify-content-center align-items-center");
                    builder.OpenElement(385, "button");
                    builder.AddAttribute(386, "type", "button");
                    builder.AddAttribute(387, "class", "btn btn-primary");
                    builder.AddAttribute(388, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnProsthikiClicked));
                    builder.AddMarkupContent(389, "Προσθήκη Εγγράφων");
                    builder.CloseElement();
                    builder.CloseElement();
                }
            }
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(391, "div");
            builder.AddAttribute(392, "class", "w-100");
            // The progress bar and the created document list never show together. The progress bar
            // takes priority, and the list shows only when a finished run has produced at least
            // one id.
            if (EnimerosiProgressDto != null)
            {
                builder.OpenElement(393, "div");
                builder.AddAttribute(394, "class", "m-2");
                builder.OpenComponent<TaldevelProgressBar>(395);
                // The value comes from ProgressBarValue as a whole percentage. Finished and
                // HasStoppingError are passed through so the bar can show completion or the
                // ErrorTemplate text.
                builder.AddAttribute(396, "Value", ProgressBarValue);
                builder.AddAttribute(397, "HasFinished", EnimerosiProgressDto.Finished);
                builder.AddAttribute(398, "HasError", EnimerosiProgressDto.HasStoppingError);
                builder.AddAttribute(399, "HeaderTemplate", (RenderFragment)(headerBuilder =>
                {
                    headerBuilder.AddMarkupContent(400, "Προσθήκη Εγγράφων");
                }));
                builder.AddAttribute(401, "InfoTemplate", (RenderFragment)(infoBuilder =>
                {
                    infoBuilder.AddMarkupContent(402, "<span style=\"font-weight:normal\">Έχουν γίνει συσχέτιση</span>\r\n                    ");
                    infoBuilder.OpenElement(403, "span");
                    infoBuilder.AddAttribute(404, "style", "font-weight:bold");
                    // Shows the raw step counts next to the bar. The null-forgiving operator holds
                    // because this template renders only inside the branch where
                    // EnimerosiProgressDto was non-null.
                    infoBuilder.AddContent(405, EnimerosiProgressDto!.CurrentStep);
                    infoBuilder.CloseElement();
                    infoBuilder.AddMarkupContent(407, "<span style=\"font-weight:normal\"> από </span>\r\n                    ");
                    infoBuilder.OpenElement(408, "span");
                    infoBuilder.AddAttribute(409, "style", "font-weight:bold");
                    infoBuilder.AddContent(410, EnimerosiProgressDto!.AllSteps);
                    infoBuilder.CloseElement();
                }));
                builder.AddAttribute(411, "ErrorTemplate", (RenderFragment)(errorBuilder =>
                {
                    errorBuilder.AddContent(412, EnimerosiProgressDto!.StoppingError);
                }));
                builder.CloseComponent();
                builder.CloseElement();
            }
            else if (EggrafaErgazomenoiCreatedIds != null && EggrafaErgazomenoiCreatedIds.Count > 0)
            {
                builder.OpenComponent<ArxeiaFullList>(413);
                builder.AddAttribute(414, "EggrafaErgazomenonIds", EggrafaErgazomenoiCreatedIds);
                builder.CloseComponent();
            }
            builder.CloseElement();

            // The help modal is always part of the tree and is shown or hidden only by
            // IsOdigiesModalOpen. The header button opens it, and its ModalClosed callback closes
            // it.
            builder.OpenComponent<Modal>(416);
            builder.AddAttribute(417, "WindowSize", "md");
            builder.AddAttribute(418, "IsOpen", IsOdigiesModalOpen);
            builder.AddAttribute(419, "Title", "Οδηγίες Χρήσης Μαζικής Προσθήκης Εγγράφου");
            builder.AddAttribute(420, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => { IsOdigiesModalOpen = false; }));
            builder.AddAttribute(421, "ChildContent", (RenderFragment)(odigiesBuilder =>
            {
                odigiesBuilder.AddMarkupContent(422, "<div class=\"card my-0\"><div class=\"card-body\"><p>Στη μαζική προσθήκη εγγράφων για να εμφανιστεί το κουμπί \"ΠΡΟΣΘΗΚΗ ΕΓΓΡΑΦΩΝ\" θα πρέπει να έχουν συμπληρωθεί τουλάχιστον τα ακόλουθα πεδία:</p>\r\n            <ul><li><b>Συσχέτιση Εγγράφων με</b></li>\r\n                <li><b>Είδος Εγγράφου</b></li>\r\n                <li><b>Εργαζόμενοι</b></li>\r\n                <li><b>Ημερομηνία Προσκόμισης</b></li></ul>\r\n            <p>Σε περίπτωση που έχει επιλεγεί Συσχέτιση Εγγράφων με <b>Πτυχίο με βάση Εκπαιδευτικό Ίδρυμα</b>, απαραίτητη είναι η επιλογή <b>Εκπαιδευτικού Ιδρύματος</b>.</p>\r\n            <p>Επίσης είναι απαραίτητο να έχουν μεταφορτωθεί αρχεία.</p></div></div>");
            }));
            builder.CloseComponent();

            // The employee modal hosts ErgazomenosList in select mode without reports or actions.
            // It receives SubsetRequest, which carries the filters chosen on the parameters tab.
            // Its selection callback goes to OnSelectedErgazomenoiChanged, which also closes the
            // modal.
            builder.OpenComponent<Modal>(424);
            builder.AddAttribute(425, "FixedWidth", "95%");
            builder.AddAttribute(426, "FixedHeight", "95%");
            builder.AddAttribute(427, "IsOpen", IsErgazomenoiModalOpen);
            builder.AddAttribute(428, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => { IsErgazomenoiModalOpen = false; }));
            builder.AddAttribute(429, "ChildContent", (RenderFragment)(listBuilder =>
            {
                listBuilder.OpenComponent<ErgazomenosList>(430);
                listBuilder.AddAttribute(431, "Mode", (ErgazomenosListMode?)ErgazomenosListMode.Select);
                listBuilder.AddAttribute(432, "SubsetRequest", SubsetRequest);
                listBuilder.AddAttribute(433, "ShowReportsAndActions", false);
                listBuilder.AddAttribute(434, "ErgazomenoiSelectionCompleted", EventCallback.Factory.Create<List<ErgazomenosProsopikoListDto>>(this, selectedErg => { OnSelectedErgazomenoiChanged(selectedErg); }));
                listBuilder.AddAttribute(435, "SelectAdditionalFiltersByDefault", false);
                listBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Renders the parameters tab. The relation choice decides both the column layout and
        /// whether the institution field and the extra change block appear. Every control writes
        /// straight into RequestDto or RequestDto.EggrafiPym through its ValueChanged or onchange
        /// binder.
        /// </summary>
        private void BuildParametroiTab(RenderTreeBuilder builder)
        {
            // For the title of studies relation, a third field, the institution, is shown. The row
            // then uses three col-md-4 columns instead of two col-md-6 columns.
            var isTitlosSpoudon = RequestDto.AntistoixiEggrafon == AntistoixiEggrafon.PtyxioMeVasiEkpaideutikoIdrima;

            builder.OpenElement(22, "div");
            builder.AddAttribute(23, "class", "row mb-2");

            builder.OpenElement(24, "div");
            builder.AddAttribute(25, "class", "form-group " + (isTitlosSpoudon ? "col-md-4" : "col-md-6") + " mb-2 d-flex flex-column");
            // The asterisk shows only while no relation is chosen, so it marks the field as still
            // missing.
            AddRequiredLabel(builder, 26, "Συσχέτιση Εγγράφων Με", !RequestDto.AntistoixiEggrafon.HasValue);
            builder.OpenComponent<TelerikComboBox<Pair<AntistoixiEggrafon, string>, AntistoixiEggrafon?>>(31);
            builder.AddAttribute(32, "Class", "w-100");
            builder.AddAttribute(33, "Data", AntistoixiEggrafonPairs);
            builder.AddAttribute(34, "ValueField", "Key");
            builder.AddAttribute(35, "TextField", "Value");
            builder.AddAttribute(36, "Placeholder", "Επιλογή...");
            // Two callbacks are wired here. ValueChanged stores the value, and OnChange runs
            // OnAntistoixiEggrafonChanged, which refilters the document types and clears the
            // chosen type.
            builder.AddAttribute(37, "OnChange", EventCallback.Factory.Create<object>(this, OnAntistoixiEggrafonChanged));
            builder.AddAttribute(38, "Value", RequestDto.AntistoixiEggrafon);
            builder.AddAttribute(39, "ValueChanged", EventCallback.Factory.Create<AntistoixiEggrafon?>(this, value => { RequestDto.AntistoixiEggrafon = value; }));
            builder.AddAttribute(40, "ValueExpression", (Expression<Func<AntistoixiEggrafon?>>)(() => RequestDto.AntistoixiEggrafon));
            builder.CloseComponent();
            builder.CloseElement();

            // The institution combo box exists only for this relation, matching the clause in
            // IsReadyToUpload that requires EkpaideutikoIdrimaId only then.
            if (isTitlosSpoudon)
            {
                builder.OpenElement(41, "div");
                builder.AddAttribute(42, "class", "form-group col-md-4 mb-2 d-flex flex-column");
                builder.AddMarkupContent(43, "<label></label>\r\n                            ");
                AddRequiredLabel(builder, 44, "Εκπαιδευτικό Ίδρυμα Τίτλου Σπουδών", !RequestDto.EkpaideutikoIdrimaId.HasValue);
                builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(49);
                builder.AddAttribute(50, "Class", "w-100");
                builder.AddAttribute(51, "Data", EkpaideutikaIdrimata);
                builder.AddAttribute(52, "ValueField", "Key");
                builder.AddAttribute(53, "TextField", "Value");
                builder.AddAttribute(54, "Placeholder", "Επιλογή...");
                builder.AddAttribute(55, "Value", RequestDto.EkpaideutikoIdrimaId);
                builder.AddAttribute(56, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => { RequestDto.EkpaideutikoIdrimaId = value; }));
                builder.AddAttribute(57, "ValueExpression", (Expression<Func<int?>>)(() => RequestDto.EkpaideutikoIdrimaId));
                builder.CloseComponent();
                builder.CloseElement();
            }

            builder.OpenElement(58, "div");
            builder.AddAttribute(59, "class", "form-group " + (isTitlosSpoudon ? "col-md-4" : "col-md-6") + " mb-2 d-flex flex-column");
            // The asterisk shows while the type id is still 0, the value that IsReadyToUpload
            // treats as no choice.
            AddRequiredLabel(builder, 60, "Είδος Εγγράφου", RequestDto.EidosEggrafouId == 0);
            builder.OpenComponent<TelerikComboBox<EidosEggrafouDto, int>>(65);
            builder.AddAttribute(66, "Class", "w-100");
            builder.AddAttribute(67, "Filterable", true);
            builder.AddAttribute(68, "FilterOperator", StringFilterOperator.Contains);
            // The type combo box lists only the types left by the last relation choice. It stays
            // disabled until a relation is chosen, so the user cannot open it while
            // FilteredEidiEggrafou may still be null.
            builder.AddAttribute(69, "Data", FilteredEidiEggrafou);
            builder.AddAttribute(70, "ValueField", "Id");
            builder.AddAttribute(71, "TextField", "Perigrafi");
            builder.AddAttribute(72, "Placeholder", "Επιλογή...");
            builder.AddAttribute(73, "Enabled", RequestDto.AntistoixiEggrafon.HasValue);
            // OnEidosEggrafouChanged copies the chosen type's domain type name into
            // RequestDto.DmsDomainType whenever the type changes.
            builder.AddAttribute(74, "OnChange", EventCallback.Factory.Create<object>(this, OnEidosEggrafouChanged));
            builder.AddAttribute(75, "Value", RequestDto.EidosEggrafouId);
            builder.AddAttribute(76, "ValueChanged", EventCallback.Factory.Create<int>(this, value => { RequestDto.EidosEggrafouId = value; }));
            builder.AddAttribute(77, "ValueExpression", (Expression<Func<int>>)(() => RequestDto.EidosEggrafouId));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(79, "div");
            builder.AddAttribute(80, "class", "form-group col-md-12 mb-2 d-flex flex-column");
            // The organisational filter component receives the request's own ErgazomenoiFilters
            // instance rather than a copy.
            builder.OpenComponent<OrganogrammaFilters>(81);
            builder.AddAttribute(82, "SelectedFilters", RequestDto.ErgazomenoiFilters);
            // The reported filters are copied into a new list on SubsetRequest, which is then
            // passed to the employee selection modal.
            builder.AddAttribute(83, "FiltersChanged", EventCallback.Factory.Create<PropertyFilter[]>(this, filters => { SubsetRequest.Filters = new List<PropertyFilter>(filters); }));
            builder.AddAttribute(84, "IsMazikiProsthikiEggrafouView", true);
            builder.AddAttribute(85, "IsTheseisVisible", false);
            builder.AddAttribute(86, "IsErgazomenoiVisible", false);
            builder.AddAttribute(87, "IsErgazomenoiMultiselect", true);
            builder.AddAttribute(88, "ErgazomenosSearchModeWhenNoOrganogramma", ErgazomenosSearchMode.Modal);
            builder.AddAttribute(89, "IsSettingUpComponent", IsSettingUpOrganogrammaFilters);
            builder.AddAttribute(90, "IsSettingUpComponentChanged", EventCallback.Factory.Create<bool>(this, value => { IsSettingUpOrganogrammaFilters = value; }));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            // The change block appears only for NeaEggrafiStoPym. Its first four fields carry
            // permanent asterisks and are exactly the fields that IsReadyToUpload requires for
            // that relation. The remaining fields are optional.
            if (RequestDto.AntistoixiEggrafon == AntistoixiEggrafon.NeaEggrafiStoPym)
            {
                builder.OpenElement(91, "div");
                builder.AddAttribute(92, "class", "row mb-2");

                builder.OpenElement(93, "div");
                builder.AddAttribute(94, "class", "form-group col-md mb-2 d-flex flex-column");
                AddRequiredLabel(builder, 95, "Είδος Μεταβολής", true);
                builder.OpenComponent<TelerikComboBox<Pair<int, string>, EidosMetavolis>>(100);
                builder.AddAttribute(101, "Class", "w-100");
                builder.AddAttribute(102, "FilterOperator", StringFilterOperator.Contains);
                builder.AddAttribute(103, "Data", EidiMetavolis);
                builder.AddAttribute(104, "ValueField", "Key");
                builder.AddAttribute(105, "TextField", "Value");
                builder.AddAttribute(106, "ShowClearButton", false);
                builder.AddAttribute(107, "Filterable", true);
                builder.AddAttribute(108, "Value", RequestDto.EggrafiPym.EidosMetavolis);
                builder.AddAttribute(109, "ValueChanged", EventCallback.Factory.Create<EidosMetavolis>(this, value => { RequestDto.EggrafiPym.EidosMetavolis = value; }));
                builder.AddAttribute(110, "ValueExpression", (Expression<Func<EidosMetavolis>>)(() => RequestDto.EggrafiPym.EidosMetavolis));
                // Both change combo boxes share BuildComboBoxSettings, so their popups get the
                // same minimum width.
                builder.AddAttribute(111, "ComboBoxSettings", (RenderFragment)BuildComboBoxSettings);
                builder.CloseComponent();
                builder.CloseElement();

                builder.OpenElement(115, "div");
                builder.AddAttribute(116, "class", "form-group col-md mb-2 d-flex flex-column");
                AddRequiredLabel(builder, 117, "Προέλευση Μεταβολής", true);
                builder.OpenComponent<TelerikComboBox<ProelefsiMetavolisDto, int>>(122);
                builder.AddAttribute(123, "Class", "w-100");
                builder.AddAttribute(124, "FilterOperator", StringFilterOperator.Contains);
                builder.AddAttribute(125, "Data", ProelefseisMetavolis);
                builder.AddAttribute(126, "ValueField", "Id");
                builder.AddAttribute(127, "TextField", "Perigrafi");
                builder.AddAttribute(128, "ShowClearButton", false);
                builder.AddAttribute(129, "Filterable", true);
                builder.AddAttribute(130, "Value", RequestDto.EggrafiPym.ProelefsiMetavolisId);
                builder.AddAttribute(131, "ValueChanged", EventCallback.Factory.Create<int>(this, value => { RequestDto.EggrafiPym.ProelefsiMetavolisId = value; }));
                builder.AddAttribute(132, "ValueExpression", (Expression<Func<int>>)(() => RequestDto.EggrafiPym.ProelefsiMetavolisId));
                builder.AddAttribute(133, "ComboBoxSettings", (RenderFragment)BuildComboBoxSettings);
                builder.CloseComponent();
                builder.CloseElement();

                builder.OpenElement(137, "div");
                builder.AddAttribute(138, "class", "form-group col-md mb-2 d-flex flex-column");
                AddRequiredLabel(builder, 139, "Περιγραφή", true);
                // AddTextInput writes the text back through the setter lambda when the input
                // changes, so Perigrafi is updated on change, not on each keystroke.
                AddTextInput(builder, 144, "w-100 form-control", RequestDto.EggrafiPym.Perigrafi, value => RequestDto.EggrafiPym.Perigrafi = value);
                builder.CloseElement();

                builder.OpenElement(150, "div");
                builder.AddAttribute(151, "class", "form-group col-md mb-2 d-flex flex-column");
                AddRequiredLabel(builder, 152, "Ημ. Γεγονότος", true);
                // The date picker is typed by the bound property, and the expression is passed as
                // ValueExpression for form validation.
                AddDatePicker(builder, 157, "w-100", RequestDto.EggrafiPym.ImerominiaGegonotos, value => RequestDto.EggrafiPym.ImerominiaGegonotos = value, () => RequestDto.EggrafiPym.ImerominiaGegonotos);
                builder.CloseElement();

                builder.OpenElement(163, "div");
                builder.AddAttribute(164, "class", "form-group col-md mb-2 d-flex flex-column");
                builder.AddMarkupContent(165, "<label>Αρ. Απόφασης</label>\r\n                            ");
                AddTextInput(builder, 166, "form-control", RequestDto.EggrafiPym.ApofasiArithmos, value => RequestDto.EggrafiPym.ApofasiArithmos = value);
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(172, "div");
                builder.AddAttribute(173, "class", "row mb-2");

                builder.OpenElement(174, "div");
                builder.AddAttribute(175, "class", "form-group col-md mb-2 d-flex flex-column");
                builder.AddMarkupContent(176, "<label>Ημ. Απόφασης</label>\r\n                            ");
                AddDatePicker(builder, 177, "form-control", RequestDto.EggrafiPym.ImerominiaApofasis, value => RequestDto.EggrafiPym.ImerominiaApofasis = value, () => RequestDto.EggrafiPym.ImerominiaApofasis);
                builder.CloseElement();

                builder.OpenElement(183, "div");
                builder.AddAttribute(184, "class", "form-group col-md mb-2 d-flex flex-column");
                builder.AddMarkupContent(185, "<label>Αρ. Πρωτοκόλλου</label>\r\n                            ");
                AddTextInput(builder, 186, "form-control", RequestDto.EggrafiPym.ProtokolloArithmos, value => RequestDto.EggrafiPym.ProtokolloArithmos = value);
                builder.CloseElement();

                builder.OpenElement(192, "div");
                builder.AddAttribute(193, "class", "form-group col-md mb-2 d-flex flex-column");
                builder.AddMarkupContent(194, "<label>Ημ. Πρωτοκόλλου</label>\r\n                            ");
                AddDatePicker(builder, 195, "form-control", RequestDto.EggrafiPym.ProtokolloImerominia, value => RequestDto.EggrafiPym.ProtokolloImerominia = value, () => RequestDto.EggrafiPym.ProtokolloImerominia);
                builder.CloseElement();

                builder.OpenElement(201, "div");
                builder.AddAttribute(202, "class", "form-group col-md mb-2 d-flex flex-column");
                builder.AddMarkupContent(203, "<label>Αρ. ΦΕΚ</label>\r\n                            ");
                AddTextInput(builder, 204, "form-control", RequestDto.EggrafiPym.FekArithmos, value => RequestDto.EggrafiPym.FekArithmos = value);
                builder.CloseElement();

                builder.OpenElement(210, "div");
                builder.AddAttribute(211, "class", "form-group col-md mb-2 d-flex flex-column");
                builder.AddMarkupContent(212, "<label>Ημ. ΦΕΚ</label>\r\n                            ");
                AddDatePicker(builder, 213, "form-control", RequestDto.EggrafiPym.ImerominiaFek, value => RequestDto.EggrafiPym.ImerominiaFek = value, () => RequestDto.EggrafiPym.ImerominiaFek);
                builder.CloseElement();
                builder.CloseElement();
            }

            // The final row holds the general request fields: dates, protocol number, comments and
            // the file upload.
            builder.OpenElement(218, "div");
            builder.AddAttribute(219, "class", "row mb-2");

            builder.OpenElement(220, "div");
            builder.AddAttribute(221, "class", "form-group col-md-3 mb-2 d-flex flex-column");
            // The asterisk is always visible for this date, whatever its value.
            AddRequiredLabel(builder, 222, "Ημ. Προσκόμισης", true);
            AddDatePicker(builder, 227, "w-100", RequestDto.ImerominiaProskomisis, value => RequestDto.ImerominiaProskomisis = value, () => RequestDto.ImerominiaProskomisis);
            builder.CloseElement();

            builder.OpenElement(233, "div");
            builder.AddAttribute(234, "class", "form-group col-md-3 mb-2 d-flex flex-column");
            builder.AddMarkupContent(235, "<label>Ημ. Ελέγχου</label>\r\n                        ");
            AddDatePicker(builder, 236, "w-100", RequestDto.ImerominiaElegxou, value => RequestDto.ImerominiaElegxou = value, () => RequestDto.ImerominiaElegxou);
            builder.CloseElement();

            builder.OpenElement(242, "div");
            builder.AddAttribute(243, "class", "form-group col-md-3 mb-2 d-flex flex-column");
            builder.AddMarkupContent(244, "<label>Ημ. Πρωτοκόλλου</label>\r\n                        ");
            AddDatePicker(builder, 245, "w-100", RequestDto.ImerominiaProtokollou, value => RequestDto.ImerominiaProtokollou = value, () => RequestDto.ImerominiaProtokollou);
            builder.CloseElement();

            builder.OpenElement(251, "div");
            builder.AddAttribute(252, "class", "form-group col-md-3 mb-2 d-flex flex-column");
            builder.AddMarkupContent(253, "<label>Αριθμός Πρωτοκόλλου</label>\r\n                        ");
            AddTextInput(builder, 254, "w-100 form-control", RequestDto.ArithmosProtokollou, value => RequestDto.ArithmosProtokollou = value);
            builder.CloseElement();

            builder.OpenElement(260, "div");
            builder.AddAttribute(261, "class", "form-group col-md-6 mb-2 d-flex flex-column");
            builder.AddMarkupContent(262, "<label>Σχόλια</label>\r\n                        ");
            builder.OpenElement(263, "textarea");
            builder.AddAttribute(264, "class", "w-100 form-control");
            // The value attribute plus an onchange binder, with SetUpdatesAttributeName, is the
            // standard expansion of a bind: Sxolia updates when the textarea changes.
            builder.AddAttribute(265, "value", BindConverter.FormatValue(RequestDto.Sxolia));
            builder.AddAttribute(266, "onchange", EventCallback.Factory.CreateBinder(this, value => RequestDto.Sxolia = value, RequestDto.Sxolia));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(268, "div");
            builder.AddAttribute(269, "class", "form-group col-md-6 mb-2 d-flex flex-column");
            builder.OpenComponent<RequiredLabel>(270);
            // The files label shows its asterisk while the list is null or empty, the same
            // condition that makes OnProsthikiClicked refuse to send.
            builder.AddAttribute(271, "IsAsteriskVisible", RequestDto.EggrafaToUpload == null || !RequestDto.EggrafaToUpload.Any());
            builder.AddAttribute(272, "Class", "mb-0 d-flex align-items-center flex-wrap");
            builder.AddAttribute(273, "LabelTextContent", (RenderFragment)(labelBuilder =>
            {
                labelBuilder.AddMarkupContent(274, "Αρχεία");
            }));
            builder.AddAttribute(275, "RightContent", (RenderFragment)(rightBuilder =>
            {
                rightBuilder.OpenElement(276, "span");
                rightBuilder.AddAttribute(277, "class", "btn btn-info btn-sm m-0 ml-1");
                rightBuilder.AddMarkupContent(278, "<i class=\"fas fa-file-upload\"></i> Μεταφόρτωση\r\n                                    ");
                rightBuilder.OpenComponent<InputFile>(279);
                // The InputFile is hidden inside a styled span, and choosing files runs
                // HandleFileUpload. Multiple selection is allowed, but only the first ten files
                // are kept.
                rightBuilder.AddAttribute(280, "OnChange", EventCallback.Factory.Create<InputFileChangeEventArgs>(this, HandleFileUpload));
                rightBuilder.AddAttribute(281, "multiple", true);
                rightBuilder.AddAttribute(282, "hidden", true);
                rightBuilder.CloseComponent();
                rightBuilder.CloseElement();
            }));
            builder.CloseComponent();
            // One chip per file name shows the current selection. The chips are replaced as a
            // group whenever HandleFileUpload assigns a new list.
            if (RequestDto.EggrafaToUpload != null && RequestDto.EggrafaToUpload.Any())
            {
                builder.OpenElement(283, "div");
                builder.AddAttribute(284, "class", "d-flex flex-wrap mt-1");
                foreach (var eggrafo in RequestDto.EggrafaToUpload)
                {
                    builder.OpenElement(285, "span");
                    builder.AddAttribute(286, "class", "border rounded ps-1 pe-1 me-1 mb-1 bg-light");
                    builder.AddContent(287, eggrafo.FileName);
                    builder.CloseElement();
                }
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Renders the employee tab: a button that opens the selection modal, a remove-all button
        /// when anything is selected, and the grid of chosen employees.
        /// </summary>
        private void BuildErgazomenoiTab(RenderTreeBuilder builder)
        {
            builder.OpenElement(292, "div");
            builder.AddAttribute(293, "class", "d-flex align-items-center justify-content-end w-100");
            builder.OpenElement(294, "button");
            builder.AddAttribute(295, "class", "btn btn-primary btn my-2 text-uppercase");
            builder.AddAttribute(296, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { IsErgazomenoiModalOpen = true; }));
            builder.AddMarkupContent(297, "Προσθήκη Εργαζομένων");
            builder.CloseElement();
            // The remove-all button is offered only when there is at least one selected row.
            if (SelectedErgazomenoi != null && SelectedErgazomenoi.Any())
            {
                builder.OpenElement(298, "button");
                builder.AddAttribute(299, "class", "btn btn-danger btn ml-2 my-2 text-uppercase");
                builder.AddAttribute(300, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, RemoveAllErgazomenous));
                builder.AddMarkupContent(301, "Αφαίρεση Όλων των Εργαζομένων");
                builder.CloseElement();
            }
            builder.CloseElement();

            if (SelectedErgazomenoi != null)
            {
                builder.OpenComponent<TelerikGrid<ErgazomenosProsopikoListDto>>(302);
                // The grid shows only rows whose id is still in the request's id list, so the
                // request ids decide what is displayed. The grid pages ten rows at a time.
                builder.AddAttribute(303, "Data", SelectedErgazomenoi.Where(e => RequestDto.ErgazomenoiFilters.ErgazomenoiIds.Contains(e.Id)).ToList());
                builder.AddAttribute(304, "Pageable", true);
                builder.AddAttribute(305, "Sortable", true);
                builder.AddAttribute(306, "Resizable", true);
                builder.AddAttribute(307, "Reorderable", true);
                builder.AddAttribute(308, "PageSize", 10);
                builder.AddAttribute(309, "GridColumns", (RenderFragment)BuildErgazomenoiGridColumns);
                // The captured reference lets RemoveAllErgazomenous and RemoveErgazomeno call
                // Rebind after changing the selection.
                builder.AddComponentReferenceCapture(367, grid => Grid = (TelerikGrid<ErgazomenosProsopikoListDto>)grid);
                builder.CloseComponent();
            }
            else
            {
                builder.AddMarkupContent(368, "<div class=\"alert alert-warning\">\r\n                        Δεν έχετε επιλέξει Εργαζομένους.\r\n                    </div>");
            }
        }

        /// <summary>
        /// Defines the employee grid columns: a status icon, the code with an optional old code,
        /// five plain text columns and a locked column with a per-row delete button.
        /// </summary>
        private void BuildErgazomenoiGridColumns(RenderTreeBuilder builder)
        {
            builder.OpenComponent<GridColumn>(310);
            builder.AddAttribute(311, "Field", "Katastasi");
            builder.AddAttribute(312, "Title", "Κατάσταση");
            builder.AddAttribute(313, "Width", "100px");
            // Each template casts its context back to ErgazomenosProsopikoListDto. An Energos
            // status shows a green check icon, and any other status shows a red cross icon.
            builder.AddAttribute(314, "Template", (RenderFragment<object>)(context => templateBuilder =>
            {
                var ergazomenos = (context as ErgazomenosProsopikoListDto)!;
                templateBuilder.OpenElement(315, "div");
                templateBuilder.AddAttribute(316, "class", "d-flex align-items-center justify-content-center");
                if (ergazomenos.Katastasi == KatastasiErgazomenou.Energos)
                {
                    templateBuilder.AddMarkupContent(317, "<i class=\"far fa-check-circle text-success fa-lg\"></i>");
                }
                else
                {
                    templateBuilder.AddMarkupContent(318, "<i class=\"far fa-times-circle text-danger fa-lg\"></i>");
                }
                templateBuilder.CloseElement();
            }));
            builder.CloseComponent();

            builder.OpenComponent<GridColumn>(320);
            builder.AddAttribute(321, "Field", "Kodikos");
            builder.AddAttribute(322, "Title", "Κωδ.");
            builder.AddAttribute(323, "Width", "100px");
            builder.AddAttribute(324, "Template", (RenderFragment<object>)(context => templateBuilder =>
            {
                var ergazomenos = (context as ErgazomenosProsopikoListDto)!;
                templateBuilder.OpenElement(325, "div");
                templateBuilder.AddAttribute(326, "class", "d-flex flex-column");
                templateBuilder.OpenElement(327, "span");
                templateBuilder.AddContent(328, ergazomenos.Kodikos);
                templateBuilder.CloseElement();
                // The old code line appears only when PaliosKodikos is not blank. For example,
                // Kodikos 123 with PaliosKodikos 45 renders 123 with the line (Π.Κ. 45) below it.
                if (!string.IsNullOrWhiteSpace(ergazomenos.PaliosKodikos))
                {
                    templateBuilder.OpenElement(329, "span");
                    templateBuilder.AddContent(330, "(Π.Κ. " + ergazomenos.PaliosKodikos + ")");
                    templateBuilder.CloseElement();
                }
                templateBuilder.CloseElement();
            }));
            builder.CloseComponent();

            // Each plain column takes five sequence numbers through AddGridColumn, four of them
            // used. The bases step by five: 332, 337, 342 and so on.
            AddGridColumn(builder, 332, "Eponimo", "Επώνυμο", "150px");
            AddGridColumn(builder, 337, "Onoma", "Όνομα", "150px");
            AddGridColumn(builder, 342, "OnomaPatros", "Όνομα Πατέρα", "150px");
            AddGridColumn(builder, 347, "OnomaMitros", "Όνομα Μητέρας", "150px");
            AddGridColumn(builder, 352, "Afm", "Α.Φ.Μ.", "100px");

            builder.OpenComponent<GridColumn>(357);
            builder.AddAttribute(358, "Field", "Id");
            builder.AddAttribute(359, "Title", "");
            builder.AddAttribute(360, "Width", "100px");
            // The delete column is locked, so its button stays visible while the other columns
            // scroll. Each button calls RemoveErgazomeno with its row's Id.
            builder.AddAttribute(361, "Locked", true);
            builder.AddAttribute(362, "Template", (RenderFragment<object>)(context => templateBuilder =>
            {
                var item = (context as ErgazomenosProsopikoListDto)!;
                templateBuilder.OpenElement(363, "button");
                templateBuilder.AddAttribute(364, "class", "my-0 btn btn-sm btn-outline-danger");
                templateBuilder.AddAttribute(365, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { RemoveErgazomeno(item.Id); }));
                templateBuilder.AddMarkupContent(366, "<i class=\"fas fa-trash-alt\"></i>");
                templateBuilder.CloseElement();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Sets a 300px minimum popup width for the change combo boxes. Its sequence numbers
        /// restart at 0 because it renders as its own fragment.
        /// </summary>
        private void BuildComboBoxSettings(RenderTreeBuilder builder)
        {
            builder.OpenComponent<ComboBoxPopupSettings>(0);
            builder.AddAttribute(1, "MinWidth", "300px");
            builder.CloseComponent();
        }

        /// <summary>
        /// Renders a RequiredLabel whose asterisk follows isAsteriskVisible. It uses sequence
        /// numbers from sequence to sequence + 3, so each caller leaves a gap of at least four
        /// before its next sibling, as with 26 followed by 31.
        /// </summary>
        private static void AddRequiredLabel(RenderTreeBuilder builder, int sequence, string labelText, bool isAsteriskVisible)
        {
            builder.OpenComponent<RequiredLabel>(sequence);
            builder.AddAttribute(sequence + 1, "LabelText", labelText);
            builder.AddAttribute(sequence + 2, "IsAsteriskVisible", isAsteriskVisible);
            builder.AddAttribute(sequence + 3, "Class", "mb-0");
            builder.CloseComponent();
        }

        /// <summary>
        /// Adds a plain bound column with field, title and width. It uses four consecutive sequence
        /// numbers starting at the given base.
        /// </summary>
        private static void AddGridColumn(RenderTreeBuilder builder, int sequence, string field, string title, string width)
        {
            builder.OpenComponent<GridColumn>(sequence);
            builder.AddAttribute(sequence + 1, "Field", field);
            builder.AddAttribute(sequence + 2, "Title", title);
            builder.AddAttribute(sequence + 3, "Width", width);
            builder.CloseComponent();
        }

        /// <summary>
        /// Renders a text input bound to a string property through a value attribute and an
        /// onchange binder, like a bind. It uses sequence numbers from sequence to sequence + 4,
        /// and callers leave a gap of at least five, as with 144 followed by 150.
        /// </summary>
        private void AddTextInput(RenderTreeBuilder builder, int sequence, string cssClass, string? value, Action<string?> setValue)
        {
            builder.OpenElement(sequence, "input");
            builder.AddAttribute(sequence + 1, "class", cssClass);
            builder.AddAttribute(sequence + 2, "type", "text");
            builder.AddAttribute(sequence + 3, "value", BindConverter.FormatValue(value));
            builder.AddAttribute(sequence + 4, "onchange", EventCallback.Factory.CreateBinder(this, setValue, value));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
        }

        /// <summary>
        /// Renders a date picker typed by TValue, so one helper serves every bound date property.
        /// Value, ValueChanged and ValueExpression use sequence + 2 to sequence + 4, and callers
        /// leave a gap of at least five.
        /// </summary>
        private void AddDatePicker<TValue>(RenderTreeBuilder builder, int sequence, string cssClass, TValue value, Action<TValue> setValue, Expression<Func<TValue>> valueExpression)
        {
            builder.OpenComponent<TelerikDatePicker<TValue>>(sequence);
            builder.AddAttribute(sequence + 1, "Class", cssClass);
            builder.AddAttribute(sequence + 2, "Value", value);
            // The setter becomes the ValueChanged callback, so a date chosen in the picker is
            // written straight into the matching RequestDto property.
            builder.AddAttribute(sequence + 3, "ValueChanged", EventCallback.Factory.Create<TValue>(this, setValue));
            builder.AddAttribute(sequence + 4, "ValueExpression", valueExpression);
            builder.CloseComponent();
        }
    }
}

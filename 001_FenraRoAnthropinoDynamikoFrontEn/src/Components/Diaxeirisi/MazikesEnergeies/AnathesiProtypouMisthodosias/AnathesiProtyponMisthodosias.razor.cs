/*
 * Runs a two-step payroll-template action through MisthodosiaSignalrService: it first starts a
 * search for employees whose payroll items match the chosen template, then starts assigning that
 * template to the employees the user picks from the results. On initialization it joins two
 * SignalR groups, subscribes one handler per operation, and then loads a preset list of items to
 * exclude. Each progress event is stored in YpologismosProgress, and the render tree shows or
 * hides the two buttons based on it. RequestDto is handed by reference to a child component that
 * fills in its ids. DisposeAsync undoes the joins and subscriptions.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using Sotsera.Blazor.Toaster;
using Task = System.Threading.Tasks.Task;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.DataModel;
using Telerik.Blazor.Components;
using Telerik.DataSource.Extensions;
using FluentValidation;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.AnathesiProtypouMisthodosias
{
    [Layout(typeof(LayoutChooser)), Route("/Diaxeirisi/MazikesEnergeiesMisthodosia/AnathesiProtyponMisthodosias")]
    public class AnathesiProtyponMisthodosias : ComponentBase, IAsyncDisposable
    {
        [Inject]
        public MisthodosiaSignalrService MisthodosiaSignalrService { get; set; }
        [Inject]
        public StoicheiaMisthodosiasHttpService StoicheioMisthodosiasHttpService { get; set; }

        [Inject]
        public IToaster Toaster { get; set; }

        /// <summary>
        /// RequestDto is passed by reference to AnathesiProtypouMisthodosiasInfo, which fills in
        /// its ids. It is replaced with a fresh instance after a successful assignment, which
        /// clears every selection.
        /// </summary>
        public AnathesiProtyponMisthodosiasRequestDto RequestDto { get; set; } = new AnathesiProtyponMisthodosiasRequestDto { ImerominiaAnaforas = DateTime.Now};

		public AnathesiProtyponMisthodosiasProgressDto YpologismosProgress { get; set; }

        /// <summary>
        /// Each of the three flags treats an id of 0 as not chosen. The search button renders only
        /// when all three are nonzero.
        /// </summary>
        public bool IsEidosMisthodosiasSelected { get { return RequestDto.EidosMisthodosiasId != 0; } }

        public bool IsEidosSymvasissSelected { get { return RequestDto.EidosSymvasisId != 0; } }
        public bool IsProtypoMisthodosiasSelected { get { return RequestDto.ProtypoMisthodosiasId != 0; } }


        /// <summary>
        /// CanSelect is passed to the results grid. It is set to true when a search starts and to
        /// false after a successful assignment.
        /// </summary>
        public bool CanSelect { get; set; } = true;
        /// <summary>
        /// StoicheiaToExcludeIds and SelectedExcludedStoicheia are kept in step by
        /// InsertSelectedProtypa and DeleteStoicheia. The id list goes to the server, and the DTO
        /// list is what the user sees.
        /// </summary>
        public List<int> StoicheiaToExcludeIds { get; set; } = new List<int>();
        public List<StoicheioMisthodosiasProtypoListDto> SelectedExcludedStoicheia { get; set; } = new List<StoicheioMisthodosiasProtypoListDto>();

        /// <summary>
        /// A new list of the three codes is built on every read. It is used only as the filter
        /// values in LoadPreselectedExcludedStoicheia.
        /// </summary>
        public List<int> PreselectedExcludedStoicheiaKodikosTaldevel { get { return new List<int>() { 18, 900, 901 }; } }

        /// <summary>
        /// RightErgazomenoiForAnathesi is null before any search has finished and again whenever a
        /// new search starts.
        /// </summary>
        public List<ErgazomenosMisthodosiaSnapshotDto> RightErgazomenoiForAnathesi { get; set; } = new List<ErgazomenosMisthodosiaSnapshotDto>();

        public List<ErgazomenosMisthodosiaSnapshotDto> SelectedErgazomenoi { get; set; } = new List<ErgazomenosMisthodosiaSnapshotDto>();

        protected override async Task OnInitializedAsync()
        {
            // The page joins the groups and subscribes before the exclusion list loads, so
            // progress events can already reach it.
            await registerToSignalR();

            await LoadPreselectedExcludedStoicheia();
        }



        /// <summary>
        /// Clearing the progress and the previous results resets the progress display and the grid
        /// before the new search starts.
        /// </summary>
        public async Task StartAntlisiErgazomenonMeTaSostaStoicheiaClicked()
        {
            YpologismosProgress = null;
            RightErgazomenoiForAnathesi = null;
            CanSelect = true;
            // This assigns the same list instance. Later additions, which are made in place, show
            // up in the DTO. A delete replaces the list, so the DTO keeps the old one until the
            // next click.
            RequestDto.StoicheiaIdsToExclude = StoicheiaToExcludeIds;
            await MisthodosiaSignalrService.StartAntlisiErgazomenonMeTaSostaStoicheiaAsync(RequestDto);
            StateHasChanged();
        }

        public async Task StartDimiourgiaParametronYpologismouClicked()
        {
            YpologismosProgress = null;            
            // The server receives only the ids of the rows currently selected in the grid.
            RequestDto.ErgazomenoiIds = SelectedErgazomenoi.Select(se => se.ErgazomenosId).ToList();
            
            await MisthodosiaSignalrService.StartAnathesiProtyponMisthodosiasAsync(RequestDto);
            StateHasChanged();
        }

        /// <summary>
        /// When the event is finished, the results are moved into RightErgazomenoiForAnathesi, or a
        /// warning toast is shown if they are null or empty. Progress is then cleared so the search
        /// and assign buttons can render again.
        /// </summary>
        private void AntlisiErgazomenonMeTaSostaStoicheiaProgressed(object sender, AnathesiProtyponMisthodosiasProgressDto e)
        {
            YpologismosProgress = e;

            if (YpologismosProgress.Finished)
            {
                RightErgazomenoiForAnathesi = null;
                if (YpologismosProgress.RightErgazomenoiForAnathesi == null || YpologismosProgress.RightErgazomenoiForAnathesi.Count() == 0)
                    Toaster.Warning("Δεν βρέθηκαν Εργαζόμενοι που να ταιριάζουν τα Στοιχεία Μισθοδοσίας τους με το Πρότυπο Μισθοδοσίας που έχετε επιλέξει.");
                else
                {
                    RightErgazomenoiForAnathesi = YpologismosProgress.RightErgazomenoiForAnathesi;                    
                }
                // With progress set to null, the stopping-error check below is skipped for a
                // finished event.
                YpologismosProgress = null;
            }

            if (YpologismosProgress != null)
            {
                // While the run is unfinished, any stopping error marks it finished. The search
                // button reappears, and the progress panel keeps showing the errors.
                if (YpologismosProgress.Errors.Any(a => a.IsStoppingError))
                    YpologismosProgress.Finished = true;
            }

            StateHasChanged();
        }
        /// <summary>
        /// On finished with zero errors, the selection and request are reset and CanSelect turns
        /// off. YpologismosProgress is not cleared, so the assign button stays hidden. The search
        /// button also stays hidden, because the new RequestDto has all ids at 0.
        /// </summary>
        private void AnathesiProtyponMisthodosiasProgressed(object sender, AnathesiProtyponMisthodosiasProgressDto e)
        {
            YpologismosProgress = e;

            if (YpologismosProgress.Finished && YpologismosProgress.Errors.Count() == 0)
            {
                // SelectedErgazomenoi is replaced with an empty list here, so the assign button
                // hides and the grid receives an empty selection to record new picks into.
                SelectedErgazomenoi = new List<ErgazomenosMisthodosiaSnapshotDto>();
                RequestDto = new AnathesiProtyponMisthodosiasRequestDto() { ImerominiaAnaforas = DateTime.Now };
                Toaster.Success("Η Ανάθεση του Προτύπου Μισθοδοσίας ολοκληρώθηκε.");
                CanSelect = false;
            }
               

            if (YpologismosProgress != null)
            {
                if (YpologismosProgress.Errors.Any(a => a.IsStoppingError))
                    YpologismosProgress.Finished = true;
            }

            StateHasChanged();
        }

        private async Task LoadPreselectedExcludedStoicheia()
        {
            // The length of 999999 makes the query return every item whose code is in the preset
            // list, in a single page.
            var request = new SubsetRequest()
            {
                Length = 999999,
                Filters = new List<PropertyFilter>() { new PropertyFilter(nameof(StoicheioMisthodosiasProtypoListDto.KodikosTaldevel), PreselectedExcludedStoicheiaKodikosTaldevel.EnumerableToPropertyFilterValue()) },
                Sorts = new List<PropertySort>()
            };

            var subset = await StoicheioMisthodosiasHttpService.GetListSubset(request);

            // The loaded items go through the same deduplicating merge as items the user adds by
            // hand.
            InsertSelectedProtypa(subset.Data.ToList());

            StateHasChanged();
        }

        

        /// <summary>
        /// An item is added only if its Id is not already in the list. For example, with existing
        /// ids {5} and incoming ids {5, 7}, only 7 is added to each list.
        /// </summary>
        public void InsertSelectedProtypa(List<StoicheioMisthodosiasProtypoListDto> lstSelected)
        {
            var lstSelectedIds = lstSelected.Select(x => x.Id).ToList();

            SelectedExcludedStoicheia.AddRange(lstSelected.Where(ta => !SelectedExcludedStoicheia.Select(ss => ss.Id).Contains(ta.Id)));
            StoicheiaToExcludeIds.AddRange(lstSelectedIds.Where(ta => !StoicheiaToExcludeIds.Contains(ta)));

            StateHasChanged();
        }

        /// <summary>
        /// A null id means remove everything. Otherwise both lists are rebuilt as new instances
        /// without that id.
        /// </summary>
        public void DeleteStoicheia(int? stoicheioId)
        {
            if (stoicheioId.HasValue)
            {
                SelectedExcludedStoicheia = SelectedExcludedStoicheia.Where(ss => ss.Id != stoicheioId).ToList();
                StoicheiaToExcludeIds = StoicheiaToExcludeIds.Where(ssId => ssId != stoicheioId).ToList();
            }
            else
            {
                DeleteAll();
            }

            StateHasChanged();
        }

        /// <summary>
        /// DeleteAll does not re-render the page itself. DeleteStoicheia calls StateHasChanged
        /// after it.
        /// </summary>
        public void DeleteAll()
        {
            SelectedExcludedStoicheia = new List<StoicheioMisthodosiasProtypoListDto>();
            StoicheiaToExcludeIds = new List<int>();
        }


        /// <summary>
        /// These group names and handlers must match the ones removed in DisposeAsync.
        /// </summary>
        private async Task registerToSignalR()
        {
            await MisthodosiaSignalrService.JoinGroupAsync("pub_anathesi_protypon_misthodosias");
            await MisthodosiaSignalrService.JoinGroupAsync("pub_antlisi_ergazomenon_me_ta_sosta_stoicheia");
            MisthodosiaSignalrService.OnAnathesiProtyponMisthodosiasProgressed += AnathesiProtyponMisthodosiasProgressed;
            MisthodosiaSignalrService.OnAntlisiErgazomenonMeTaSostaStoicheiaProgressed += AntlisiErgazomenonMeTaSostaStoicheiaProgressed;
        }


        /// <summary>
        /// Unsubscribing stops the service from invoking the handlers of this component after it is
        /// gone.
        /// </summary>
        public async ValueTask DisposeAsync()
        {
            await MisthodosiaSignalrService.LeaveGroupAsync("pub_anathesi_protypon_misthodosias");
            await MisthodosiaSignalrService.LeaveGroupAsync("pub_antlisi_ergazomenon_me_ta_sosta_stoicheia");
            MisthodosiaSignalrService.OnAnathesiProtyponMisthodosiasProgressed -= AnathesiProtyponMisthodosiasProgressed;
            MisthodosiaSignalrService.OnAntlisiErgazomenonMeTaSostaStoicheiaProgressed -= AntlisiErgazomenonMeTaSostaStoicheiaProgressed;
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The sequence numbers are fixed constants, so Blazor can diff the conditional blocks
            // between renders.
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card");
            builder.AddMarkupContent(2, "<div class=\"card-header gradient-header py-1 d-flex flex-row\"><h4 class=\"card-title py-1 my-auto mr-auto\">Ανάθεση Προτύπων Μισθοδοσίας - Παράμετροι Ενέργειας</h4></div>\r\n    ");

            builder.OpenComponent<AnathesiProtypouMisthodosiasInfo>(3);
            builder.AddAttribute(4, "RequestDto", RequestDto);
            builder.AddAttribute(5, "StateChanged", EventCallback.Factory.Create(this, () => StateHasChanged()));
            builder.CloseComponent();

            // The exclusion list appears only once EidosMisthodosiasId is nonzero.
            if (IsEidosMisthodosiasSelected && SelectedExcludedStoicheia != null)
            {
                builder.OpenComponent<EksairoumenaStoicheiaList>(6);
                builder.AddAttribute(7, "ExcludedStoicheia", SelectedExcludedStoicheia);
                builder.AddAttribute(8, "StoicheiaToExcludeIds", StoicheiaToExcludeIds);
                builder.AddAttribute(9, "OnStoicheiaAdded", EventCallback.Factory.Create<List<StoicheioMisthodosiasProtypoListDto>>(this, e => InsertSelectedProtypa(e)));
                builder.AddAttribute(10, "OnStoicheiaDeleted", EventCallback.Factory.Create<int?>(this, e => DeleteStoicheia(e)));
                builder.CloseComponent();
            }

            if (IsEidosMisthodosiasSelected && IsEidosSymvasissSelected && IsProtypoMisthodosiasSelected)
            {
                // The search button is hidden while a run has progress that is not yet finished.
                if (YpologismosProgress == null || YpologismosProgress.Finished)
                {
                    builder.OpenElement(11, "div");
                    builder.AddAttribute(12, "class", "d-flex justify-content-center");
                    builder.OpenElement(13, "button");
                    builder.AddAttribute(14, "class", "btn btn-primary btn my-2 text-uppercase");
                    builder.AddAttribute(15, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, StartAntlisiErgazomenonMeTaSostaStoicheiaClicked));
                    builder.AddMarkupContent(16, "\r\n                Άντληση Εργαζομένων\r\n            ");
                    builder.CloseElement();
                    builder.CloseElement();
                }
            }

            // The assign button needs at least one selected employee and no progress object, so it
            // stays hidden during and after any run whose progress has not been cleared.
            if (SelectedErgazomenoi != null && SelectedErgazomenoi.Count() > 0 && YpologismosProgress == null)
            {
                builder.OpenElement(17, "div");
                builder.AddAttribute(18, "class", "d-flex justify-content-center");
                builder.OpenElement(19, "button");
                builder.AddAttribute(20, "class", "btn btn-primary btn my-2 text-uppercase");
                builder.AddAttribute(21, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, StartDimiourgiaParametronYpologismouClicked));
                builder.AddMarkupContent(22, "\r\n                Ανάθεση Προτύπου στους Επιλγμένους Εργαζομένους\r\n            ");
                builder.CloseElement();
                builder.CloseElement();
            }

            builder.CloseElement();
            builder.AddMarkupContent(23, "\r\n\r\n");

            // The progress component always renders and receives null when no run is active.
            builder.OpenComponent<AnathesiProtypouProgress>(24);
            builder.AddAttribute(25, "YpologismosProgress", YpologismosProgress);
            builder.CloseComponent();
            builder.AddMarkupContent(26, "\r\n\r\n");

            builder.OpenComponent<FoundErgazomenoiSnapshotList>(27);
            builder.AddAttribute(28, "Model", RightErgazomenoiForAnathesi);
            // The grid receives SelectedErgazomenoi by reference and records picks into it.
            // StateChanged makes this page re-render so the assign button can appear.
            builder.AddAttribute(29, "SelectedErgazomenoi", SelectedErgazomenoi);
            builder.AddAttribute(30, "StateChanged", EventCallback.Factory.Create(this, () => StateHasChanged()));
            builder.AddAttribute(31, "CanSelect", CanSelect);
            builder.AddAttribute(32, "ImerominiaAnaforas", RequestDto.ImerominiaAnaforas);
            builder.AddAttribute(33, "EidosMishodosiasId", RequestDto.EidosMisthodosiasId);
            builder.CloseComponent();
        }
    }
}

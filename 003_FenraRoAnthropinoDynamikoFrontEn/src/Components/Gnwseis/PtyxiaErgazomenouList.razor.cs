/*
 * A Blazor list component for editing an employee's study-title records, with paging and
 * collapsible rows. Three catalogues are loaded once at start: titles, title kinds and
 * institutions. Each row's selection handler writes into the row model and then rebuilds the row's
 * option lists through _CheckControlValues, which clears any selection that falls outside them.
 * The handler then raises OnEntityStateChanged. Page changes and parameter sets fill the visible
 * rows again from the title catalogue. A modal picker runs the institution handler and then the
 * title handler, and incoming documents are narrowed to the study-title type before they reach the
 * document children.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Eggrafa;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using TroposProvolisFormasEggrafouErgazomenou = FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels.TroposProvolisFormasEggrafouErgazomenou;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Gnwseis
{
    [Layout(typeof(LayoutChooser))]
    public class PtyxiaErgazomenouList : CollapsablePagedList<ErgazomenosTitlosSpoudonDto, CollapsableViewModel<ErgazomenosTitlosSpoudonDto>>
    {
        /// <summary>
        /// Only the setter does work: each incoming list is filtered and stored in EggrafaPtyxiwn,
        /// which the render passes to both document components of every expanded row.
        /// </summary>
        [Parameter]
        public List<ErgazomenosEggrafoListDto> Eggrafa
        {
            get => null;
            set
            {
                // Keeps only the documents whose DmsDomainType equals the study-title domain name,
                // so a mixed list of the employee's documents shrinks to those that belong to
                // these rows.
                EggrafaPtyxiwn = value.Where(e => e.DmsDomainType == ProsopikoDmsDomainTypes.TitlosSpoudon.Name).ToList();
            }
        }

        /// <summary>
        /// Raised with the new list whenever an UploadEggrafa child reports a change, so the parent
        /// can refresh the list it feeds back through Eggrafa.
        /// </summary>
        [Parameter] public EventCallback<List<ErgazomenosEggrafoListDto>> OnEggrafaErgazomenouChange { get; set; }

        public List<ErgazomenosEggrafoListDto> EggrafaPtyxiwn { get; set; }
        [Inject] public CacheListsService CacheListsService { get; set; }
        [Inject] public Sotsera.Blazor.Toaster.IToaster Toaster { get; set; }
        /// <summary>
        /// Full catalogues, shared by every row. Each row keeps its own filtered Available* copies,
        /// and these full lists are the source those copies are rebuilt from.
        /// </summary>
        public List<TitlosSpoudonDto> TitloiSpoudonList { get; set; }
        public List<EidosTitlouSpoudonDto> EidiTitlonSpoudonList { get; set; }
        public List<EkpaideftikoIdrymaDto> EkpaideftikaIdrymataList { get; set; }

        /// <summary>
        /// Pairs of enum value (as int) and description. The level handler matches a chosen key
        /// here and casts the key back to EpipedoSpoudon.
        /// </summary>
        public List<Pair<int, string>> EpipedoSpoudonPairs { get; set; }
        public List<Pair<int, string>> EidikoiTypoiTitlonGiaYpologismoPairs { get; set; }

        public int? EkpaideftikoIdrymaIdForEpilogi { get; set; }

        /// <summary>
        /// While true, the render adds the title-picker modal.
        /// ErgazomenosTitlosSpoudonClickedEpilogi holds the row whose Επιλογή button opened it;
        /// that row is the target of the picker's result and the source of its preset institution.
        /// </summary>
        public bool IsEpilogiTitlouSpoudonModalOpen { get; set; }
        public ErgazomenosTitlosSpoudonDto ErgazomenosTitlosSpoudonClickedEpilogi { get; set; }

        /// <inheritdoc />
        protected override async Task OnInitializedAsync()
        {
            // The three catalogue loads are awaited one after another. The render checks the
            // institution and title lists for null before drawing their combo boxes, and the row
            // fill-in skips work while any of them is null.
            TitloiSpoudonList = await CacheListsService.GetAllTitlousSpoudwnCached();
            EidiTitlonSpoudonList = await CacheListsService.GetAllEidiTitlonSpoudonCached();
            EkpaideftikaIdrymataList = await CacheListsService.GetAllEkpaideftikaIdrymataCached();

            EpipedoSpoudonPairs = EnumHelper.GetDescriptionsList<EpipedoSpoudon>();
            EidikoiTypoiTitlonGiaYpologismoPairs = EnumHelper.GetDescriptionsList<EidikosTyposTitlouGiaYpologismo>();
        }

        /// <inheritdoc />
        protected override void OnParametersSet()
        {
            // Runs on every parameter set, so rows supplied or replaced by the parent get their
            // title-derived names and option lists filled in from the catalogues.
            _addTitlousSpoudonToDtos(PageData);
        }

        /// <summary>
        /// Only records which row asked for the picker and opens the modal. The row itself is not
        /// changed until OnEpilogiTitlouCompleted receives a title.
        /// </summary>
        private void OnEpilogiTitlouSpoudonClicked(ErgazomenosTitlosSpoudonDto ergazomenosTitlosSpoudonDto)
        {
            IsEpilogiTitlouSpoudonModalOpen = true;
            ErgazomenosTitlosSpoudonClickedEpilogi = ergazomenosTitlosSpoudonDto;
        }

        private async Task OnEpilogiTitlouCompleted(TitlosSpoudonDto titlosSpoudonDto)
        {
            // The kinds list is fetched again with refreshCache set before the follow-on handlers
            // run, so the kind filtering done below works against that freshly returned list.
            EidiTitlonSpoudonList = await CacheListsService.GetAllEidiTitlonSpoudonCached(refreshCache: true);

            IsEpilogiTitlouSpoudonModalOpen = false;
            // The clicked row is found again by Id in the current page, and its title and
            // institution ids are set directly from the chosen title before the handlers run.
            ErgazomenosTitlosSpoudonDto titlosSpoudonErgazomenouDto = 
                PageData.FirstOrDefault(pd => pd.Model.Id == ErgazomenosTitlosSpoudonClickedEpilogi.Id)?.Model;
            titlosSpoudonErgazomenouDto.TitlosSpoudonId = titlosSpoudonDto.Id;
            titlosSpoudonErgazomenouDto.EkpaideftikoIdrymaId = titlosSpoudonDto.EkpaideftikoIdrymaId;

            // The institution handler runs first. Its check filters titles by the new institution
            // and by the row's old kind, and it may clear TitlosSpoudonId. The title handler then
            // gets the chosen id as an argument, so it puts the title back and sets kind, level
            // and available kinds from that title. The final state therefore reflects the picked
            // title.
            await OnEkpaideftikoIdrymaChangedHandler(titlosSpoudonDto.EkpaideftikoIdrymaId, ErgazomenosTitlosSpoudonClickedEpilogi.Id);
            await OnTitlosSpoudonChangedHandler(titlosSpoudonDto.Id, ErgazomenosTitlosSpoudonClickedEpilogi.Id);

            // The clicked row is cleared only after both handlers finish, because both read its
            // Id.
            ErgazomenosTitlosSpoudonClickedEpilogi = null;
        }

        /// <summary>
        /// Example: a key of 2 matching a pair sets the level to (EpipedoSpoudon)2. A null or
        /// unknown key finds no pair, so the level becomes null. The kinds on offer are then only
        /// those whose own level is also null.
        /// </summary>
        private async Task OnEpipedoSpoudonChanged(int? epipedoSpoudonId, int titlosSpoudonErgazomenouId)
        {
            var titlosSpoudonErgazomenouVM =
            CollapsableVM.FirstOrDefault(t => t.Model.Id == titlosSpoudonErgazomenouId)!;

            var selectedEpipedo = EpipedoSpoudonPairs.FirstOrDefault(e => e.Key == epipedoSpoudonId);
            EpipedoSpoudon? selectedEpipedoEnum = selectedEpipedo != null ? (EpipedoSpoudon?)selectedEpipedo.Key : null;
            titlosSpoudonErgazomenouVM.Model!.EpipedoSpoudon = selectedEpipedoEnum;

            // The kinds on offer follow the new level. The check below then clears the row's kind
            // if it is not at this level, and clears the title if it no longer passes the
            // institution and kind filters.
            titlosSpoudonErgazomenouVM.Model.AvailableEidiTitlonSpoudon =
                EidiTitlonSpoudonList
                    .Where(e => e.EpipedoSpoudon == selectedEpipedoEnum)
                    .ToList();

            _CheckControlValues(titlosSpoudonErgazomenouVM, TitloiSpoudonList);

            await OnEntityStateChanged.InvokeAsync(true);
        }

        /// <summary>
        /// The row takes the chosen kind's id, description and level. A null or unknown id clears
        /// all three. AvailableEidiTitlonSpoudon is not rebuilt here, so the check keeps the kind
        /// only if it is already in the row's current kind list.
        /// </summary>
        private async Task OnEidosTitlouSpoudonChangedHandler(int? eidosTitlouSpoudonId, int titlosSpoudonErgazomenouId)
        {
            var titlosSpoudonErgazomenouVM =
            CollapsableVM.FirstOrDefault(t => t.Model.Id == titlosSpoudonErgazomenouId)!;

            var selectedEidosTitlou =
                EidiTitlonSpoudonList.FirstOrDefault(a => a.Id == eidosTitlouSpoudonId);

            titlosSpoudonErgazomenouVM.Model.EidosTitlouSpoudonId = selectedEidosTitlou?.Id;
            titlosSpoudonErgazomenouVM.Model.EidosTitlouSpoudon = selectedEidosTitlou?.Perigrafi;
            titlosSpoudonErgazomenouVM.Model.EpipedoSpoudon = selectedEidosTitlou?.EpipedoSpoudon;

            _CheckControlValues(titlosSpoudonErgazomenouVM, TitloiSpoudonList);

            await OnEntityStateChanged.InvokeAsync(true);
        }

        /// <summary>
        /// A null or unknown institution id clears both the row's institution id and its name.
        /// </summary>
        private async Task OnEkpaideftikoIdrymaChangedHandler(int? ekpaideftikoIdrymaId, int titlosSpoudonErgazomenouId)
        {
            var titlosSpoudonErgazomenouVM =
            CollapsableVM.FirstOrDefault(t => t.Model.Id == titlosSpoudonErgazomenouId)!;

            var selectedEkpaideftikoIdryma =
                EkpaideftikaIdrymataList.FirstOrDefault(a => a.Id == ekpaideftikoIdrymaId);

            titlosSpoudonErgazomenouVM.Model.EkpaideftikoIdrymaId = selectedEkpaideftikoIdryma?.Id;
            titlosSpoudonErgazomenouVM.Model.EkpaideftikoIdryma = selectedEkpaideftikoIdryma?.Perigrafi;

            // Titles are pre-filtered to those whose institution equals the row's new value. When
            // the institution is cleared, only titles with no institution remain, so a selected
            // title tied to an institution is dropped by the check.
            IEnumerable<TitlosSpoudonDto> filteredTitloi = TitloiSpoudonList.Where(t => t.EkpaideftikoIdrymaId == titlosSpoudonErgazomenouVM.Model.EkpaideftikoIdrymaId);

            _CheckControlValues(titlosSpoudonErgazomenouVM, filteredTitloi);

            await OnEntityStateChanged.InvokeAsync(true);
        }

        /// <summary>
        /// Called both from the title combo and from the picker completion. If no row matches the
        /// Id, it returns without raising any change.
        /// </summary>
        private async Task OnTitlosSpoudonChangedHandler(int? id, int titlosSpoudonErgazomenouId)
        {
            Console.WriteLine("OnTitlosSpoudonChangedHandler triggered");
            var titlosSpoudonErgazomenouVM =
                CollapsableVM.FirstOrDefault(t => t.Model.Id == titlosSpoudonErgazomenouId);

            if (titlosSpoudonErgazomenouVM is null)
                return;

            // A null id never matches, so clearing the combo leaves selectedTitlosSpoudon null.
            // Every title-derived field is then cleared, and the special type falls back to
            // Kanenas.
            var selectedTitlosSpoudon = TitloiSpoudonList.Where(a => id.HasValue && a.Id == id.Value)
                .FirstOrDefault();
            // Every title-derived field except the institution id is copied from the title here,
            // while the institution name is copied. When this handler follows the institution
            // handler, both institution fields are already set.
            titlosSpoudonErgazomenouVM.Model.TitlosSpoudonId = selectedTitlosSpoudon?.Id;
            titlosSpoudonErgazomenouVM.Model.TitlosSpoudon = selectedTitlosSpoudon?.Perigrafi;
            titlosSpoudonErgazomenouVM.Model.EidikosTyposTitlouGiaYpologismo = selectedTitlosSpoudon?.EidikosTyposTitlouGiaYpologismo ??
                                                               EidikosTyposTitlouGiaYpologismo.Kanenas;
            titlosSpoudonErgazomenouVM.Model.EidosTitlouSpoudonId = selectedTitlosSpoudon?.EidosTitlouSpoudonId;
            titlosSpoudonErgazomenouVM.Model.EidosTitlouSpoudon = selectedTitlosSpoudon?.EidosTitlouSpoudon;
            titlosSpoudonErgazomenouVM.Model.EkpaideftikoIdryma = selectedTitlosSpoudon?.EkpaideftikoIdryma;
            titlosSpoudonErgazomenouVM.Model.EpipedoSpoudon = selectedTitlosSpoudon?.EpipedoSpoudon;
            // The kinds on offer are those at the chosen title's level. This list must be in place
            // before the check, because the check clears the kind when it is missing from this
            // list.
            titlosSpoudonErgazomenouVM.Model.AvailableEidiTitlonSpoudon = EidiTitlonSpoudonList
                .Where(e => e.EpipedoSpoudon == titlosSpoudonErgazomenouVM.Model.EpipedoSpoudon)
                .ToList();

            _CheckControlValues(titlosSpoudonErgazomenouVM, TitloiSpoudonList);

            await OnEntityStateChanged.InvokeAsync(true);
        }

        /// <summary>
        /// Shared tail of every selection handler. It narrows the given titles by the row's
        /// institution and then by its kind, skipping either filter while that value is null, and
        /// stores the result as the row's title options. It then clears the title when it is
        /// missing from those options, and clears the kind when it is missing from the row's kind
        /// options. Example: institution 5, kind 2 and title 10 with institution 7 gives options
        /// without 10, so the title id and name are reset.
        /// </summary>
        private void _CheckControlValues(CollapsableViewModel<ErgazomenosTitlosSpoudonDto> titlosSpoudonErgazomenouVM, IEnumerable<TitlosSpoudonDto> filteredTitloi)
        {
            Console.WriteLine("_CheckControlValues triggered");
            // Επαναφορά λίστας "τίτλοι" όταν η τιμή του εκπαιδευτικού ιδρύματος είναι null,
            if (titlosSpoudonErgazomenouVM.Model.EkpaideftikoIdrymaId is not null)
            {
                filteredTitloi = filteredTitloi.Where(t => t.EkpaideftikoIdrymaId == titlosSpoudonErgazomenouVM.Model.EkpaideftikoIdrymaId);
            }

            if (titlosSpoudonErgazomenouVM.Model.EidosTitlouSpoudonId is not null)
            {
                filteredTitloi = filteredTitloi.Where(t => t.EidosTitlouSpoudonId == titlosSpoudonErgazomenouVM.Model.EidosTitlouSpoudonId!.Value);
            }
            titlosSpoudonErgazomenouVM.Model.AvailableTitloiSpoudon = filteredTitloi.ToList();

            // A null id is also cleared here, which only rewrites null. The check matters for a
            // set id that the filters above removed.
            if (titlosSpoudonErgazomenouVM.Model.TitlosSpoudonId is null ||
                !titlosSpoudonErgazomenouVM.Model.AvailableTitloiSpoudon.Select(t => t.Id).Contains(titlosSpoudonErgazomenouVM.Model.TitlosSpoudonId.Value))
            {
                titlosSpoudonErgazomenouVM.Model.TitlosSpoudonId = null;
                titlosSpoudonErgazomenouVM.Model.TitlosSpoudon = null;
            }
            // The kind is checked against the row's existing kind list, which this method never
            // rebuilds, so callers must set AvailableEidiTitlonSpoudon first if the level changed.
            if (titlosSpoudonErgazomenouVM.Model.EidosTitlouSpoudonId is null ||
                !titlosSpoudonErgazomenouVM.Model.AvailableEidiTitlonSpoudon.Select(t => t.Id).Contains(titlosSpoudonErgazomenouVM.Model.EidosTitlouSpoudonId.Value))
            {
                titlosSpoudonErgazomenouVM.Model.EidosTitlouSpoudonId = null;
                titlosSpoudonErgazomenouVM.Model.EidosTitlouSpoudon = null;
            }
        }

        /// <summary>
        /// A new row starts with both dates set to the current time and full copies of all three
        /// catalogues as its options, since no institution, kind or level narrows them yet. It
        /// requires ErgazomenosId to have a value.
        /// </summary>
        private async Task OnAddTitlosSpoudonHandler()
        {
            ErgazomenosTitlosSpoudonDto titlosSpoudonErgazomenou = new ErgazomenosTitlosSpoudonDto()
            {
                Id = NewDtoId,
                ErgazomenosId = ErgazomenosId!.Value,
                ImerominiaApoktisis = DateTime.Now,
                ImerominiaKatathesis = DateTime.Now,
                AvailableEidiTitlonSpoudon = EidiTitlonSpoudonList.ToList(),
                AvailableEkpaideftikaIdrymata = EkpaideftikaIdrymataList.ToList(),
                AvailableTitloiSpoudon = TitloiSpoudonList.ToList()
            };

            // Adding the row and refreshing the list are left to the base OnAddItemClicked. In the
            // render, rows whose Id is zero or below get the taldevel-list-added style.
            await OnAddItemClicked(titlosSpoudonErgazomenou);
        }

        /// <summary>
        /// Pages are 1-based. Example: page 3 with PageSize 10 skips 20 rows and takes rows 21 to
        /// 30 of CollapsableVM. The new slice is filled in like a parameter set, and
        /// StateHasChanged is needed because the pager calls this method directly.
        /// </summary>
        public override void OnPageChanged(int page)
        {
            Page = page;
            PageData = CollapsableVM.Skip((Page - 1) * PageSize).Take(PageSize).ToList();

            _addTitlousSpoudonToDtos(PageData);

            StateHasChanged();
        }

        /// <summary>
        /// For each row whose TitlosSpoudonId is found in the catalogue, it copies the title's
        /// name, kind, institution and level into the model and rebuilds all three option lists.
        /// Rows with no title or an unknown title are left as they are.
        /// </summary>
        private void _addTitlousSpoudonToDtos(List<CollapsableViewModel<ErgazomenosTitlosSpoudonDto>> pageData)
        {
            if (pageData is null || !pageData.Any())
                return;
            foreach (var item in pageData)
            {
                // The null checks cover a render or parameter set that happens before
                // OnInitializedAsync has loaded all three catalogues.
                var ts = EidiTitlonSpoudonList is null || EkpaideftikaIdrymataList is null ? null : TitloiSpoudonList?.FirstOrDefault(ts => ts.Id == item.Model.TitlosSpoudonId);
                if (ts is not null)
                {
                    item.Model.TitlosSpoudonId = ts.Id;
                    item.Model.TitlosSpoudon = ts.Perigrafi;

                    item.Model.EidosTitlouSpoudon = ts.EidosTitlouSpoudon;
                    item.Model.EidosTitlouSpoudonId = ts.EidosTitlouSpoudonId;
                    item.Model.EkpaideftikoIdryma = ts.EkpaideftikoIdryma;
                    item.Model.EkpaideftikoIdrymaId = ts.EkpaideftikoIdrymaId;
                    item.Model.EpipedoSpoudon = ts.EpipedoSpoudon;

                    item.Model.AvailableEidiTitlonSpoudon = EidiTitlonSpoudonList
                        .Where(e => e.EpipedoSpoudon == item.Model.EpipedoSpoudon)
                        .ToList();
                    item.Model.AvailableEkpaideftikaIdrymata = EkpaideftikaIdrymataList.ToList();
                    // The title options here must match institution, kind and level all at once,
                    // which is stricter than the per-selection check. That check narrows only by
                    // the institution and kind that are set.
                    item.Model.AvailableTitloiSpoudon =
                        TitloiSpoudonList.Where(e => e.EkpaideftikoIdrymaId == item.Model.EkpaideftikoIdrymaId
                        && e.EidosTitlouSpoudonId == item.Model.EidosTitlouSpoudonId
                        && e.EpipedoSpoudon == item.Model.EpipedoSpoudon).ToList();
                }
            }
        }

        /// <inheritdoc />
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The sequence numbers given to the builder are fixed per call site and repeat on each
            // loop pass, which is how the Blazor renderer matches output across renders. Keep them
            // constant and unique per call site when editing.
            builder.OpenElement(0, "section");
            builder.AddAttribute(1, "class", "ergazomenos-detail-section gnoseis-section mb-3");
            builder.OpenElement(2, "h5");
            builder.AddAttribute(3, "class", "taldevel-underlined-panel-header");
            builder.AddMarkupContent(4, " Σπουδές ");
            builder.OpenElement(5, "button");
            builder.AddAttribute(6, "class", "btn btn-primary btn-sm ml-auto my-auto");
            builder.AddAttribute(7, "type", "button");
            // The add button lives in the header, so it is shown even when the list is empty.
            builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnAddTitlosSpoudonHandler));
            builder.AddMarkupContent(9, "<i class=\"fa fa-plus\"></i> Προσθήκη");
            builder.CloseElement();
            builder.CloseElement();

            // A null or empty page shows the no-data message instead of rows and pager.
            if (PageData?.Count > 0)
            {
                foreach (var titlosSpoudonErgazomenouDto in PageData)
                {
                    var model = titlosSpoudonErgazomenouDto.Model;

                    // A row shows as a read-only summary only when it is collapsed and the list
                    // allows collapsing. Otherwise it shows the full edit form. Clicking anywhere
                    // on the summary toggles the row open.
                    if (titlosSpoudonErgazomenouDto.IsCollapsed && IsCollapsableList)
                    {
                        builder.OpenElement(10, "div");
                        builder.AddAttribute(11, "class", "d-flex taldevel-list-item collapsed mx-2 p-1 mb-2 " + (model.Id <= 0 ? "taldevel-list-added" : ""));
                        // Each foreach pass has its own loop variable, so every row's click,
                        // change and delete lambdas act on that row's own view model.
                        builder.AddAttribute(12, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => titlosSpoudonErgazomenouDto.IsCollapsed = !titlosSpoudonErgazomenouDto.IsCollapsed));

                        builder.OpenElement(13, "span");
                        builder.AddAttribute(14, "class", "mr-2");
                        builder.AddMarkupContent(15, "<b>Τίτλος Σπουδών:</b> ");
                        builder.AddContent(16, model.TitlosSpoudon);
                        builder.CloseElement();

                        // Optional values (level, grade, recognition date) are left out of the
                        // summary when unset, while the title name is always shown, even if empty.
                        if (model.EpipedoSpoudon.HasValue)
                        {
                            builder.OpenElement(17, "span");
                            builder.AddAttribute(18, "class", "mr-2");
                            builder.AddMarkupContent(19, "<b>Επίπεδο Σπουδών:</b> ");
                            builder.AddContent(20, EnumHelper.GetDescription<EpipedoSpoudon>(model.EpipedoSpoudon.Value));
                            builder.CloseElement();
                        }

                        builder.OpenElement(21, "span");
                        builder.AddAttribute(22, "class", "mr-2");
                        builder.AddMarkupContent(23, "<b>Συνάφεια:</b> ");
                        builder.AddContent(24, model.Synafia ? "Ναι" : "Όχι");
                        builder.CloseElement();

                        if (model.Vathmos.HasValue)
                        {
                            builder.OpenElement(25, "span");
                            builder.AddAttribute(26, "class", "mr-2");
                            builder.AddMarkupContent(27, "<b>Βαθμός:</b> ");
                            builder.AddContent(28, model.Vathmos.Value);
                            builder.CloseElement();
                        }

                        builder.OpenElement(29, "span");
                        builder.AddAttribute(30, "class", "mr-2");
                        builder.AddMarkupContent(31, "<b>Ημ. Απόκτησης:</b> ");
                        // Dates are formatted with ToShortDateString, which uses the current
                        // culture's short date pattern.
                        builder.AddContent(32, model.ImerominiaApoktisis.ToShortDateString());
                        builder.CloseElement();

                        builder.OpenElement(34, "span");
                        builder.AddAttribute(35, "class", "mr-2");
                        builder.AddMarkupContent(36, "<b>Ημ. Κατάθεσης:</b> ");
                        builder.AddContent(37, model.ImerominiaKatathesis.ToShortDateString());
                        builder.CloseElement();

                        if (model.ImerominiaAnagnorisis.HasValue)
                        {
                            builder.OpenElement(38, "span");
                            builder.AddMarkupContent(39, "<b>Ημ. Αναγνώρισης:</b> ");
                            builder.AddContent(40, model.ImerominiaAnagnorisis.Value.ToShortDateString());
                            builder.CloseElement();
                        }

                        builder.AddMarkupContent(41, "<span class=\"ml-auto mr-1\"><i class=\"fa fa-chevron-down\"></i></span>");
                        builder.CloseElement();
                    }
                    else
                    {
                        builder.OpenElement(42, "div");
                        builder.AddAttribute(43, "class", "row taldevel-list-item mx-2 p-1 mb-2 " + (model.Id <= 0 ? "taldevel-list-added" : ""));
                        builder.OpenElement(44, "div");
                        builder.AddAttribute(45, "class", "col-11 row mb-1");

                        // The institution combo is drawn only once the catalogue has loaded. Its
                        // data is the row's own option list, and the asterisk shows while no
                        // institution is chosen.
                        if (EkpaideftikaIdrymataList != null)
                        {
                            builder.OpenElement(46, "div");
                            builder.AddAttribute(47, "class", "form-group col-3 mb-1");
                            builder.OpenElement(48, "div");
                            builder.AddAttribute(49, "class", "d-flex align-items-center justify-content-between");
                            builder.OpenComponent<RequiredLabel>(50);
                            builder.AddAttribute(51, "LabelText", "Εκπαιδευτικό Ίδρυμα");
                            builder.AddAttribute(52, "IsAsteriskVisible", !model.EkpaideftikoIdrymaId.HasValue);
                            builder.CloseComponent();
                            builder.CloseElement();

                            builder.OpenComponent<TelerikComboBox<EkpaideftikoIdrymaDto, int?>>(54);
                            builder.AddAttribute(55, "Class", "w-100");
                            builder.AddAttribute(56, "Data", model.AvailableEkpaideftikaIdrymata);
                            builder.AddAttribute(57, "TextField", "Perigrafi");
                            builder.AddAttribute(58, "ValueField", "Id");
                            builder.AddAttribute(59, "Value", model.EkpaideftikoIdrymaId);
                            builder.AddAttribute(60, "Placeholder", "Επιλογή...");
                            builder.AddAttribute(61, "Filterable", true);
                            builder.AddAttribute(62, "ClearButton", true);
                            builder.AddAttribute(63, "FilterOperator", StringFilterOperator.Contains);
                            // The combo does not write the value itself. The handler gets the new
                            // id together with the row Id, finds the row in CollapsableVM and sets
                            // the id there.
                            builder.AddAttribute(64, "ValueChanged", EventCallback.Factory.Create<int?>(this, (int? id) => OnEkpaideftikoIdrymaChangedHandler(id, titlosSpoudonErgazomenouDto.Model.Id)));
                            builder.AddAttribute(65, "ValueExpression", (Expression<Func<int?>>)(() => titlosSpoudonErgazomenouDto.Model.EkpaideftikoIdrymaId));
                            builder.CloseComponent();
                            builder.CloseElement();
                        }

                        if (TitloiSpoudonList != null)
                        {
                            builder.OpenElement(66, "div");
                            builder.AddAttribute(67, "class", "form-group col-3 mb-1");
                            builder.OpenElement(68, "div");
                            builder.AddAttribute(69, "class", "d-flex align-items-center justify-content-between");
                            builder.OpenComponent<RequiredLabel>(70);
                            builder.AddAttribute(71, "LabelText", "Τίτλος Σπουδών");
                            builder.AddAttribute(72, "IsAsteriskVisible", !model.TitlosSpoudonId.HasValue);
                            builder.CloseComponent();
                            // Opens the title-picker modal for this row. It sits beside the label
                            // and is not tied to the combo's Enabled state, so a title can be
                            // picked before any institution is chosen.
                            builder.OpenElement(74, "button");
                            builder.AddAttribute(75, "class", "btn btn-primary btn-sm mb-0");
                            builder.AddAttribute(76, "type", "button");
                            builder.AddAttribute(77, "style", "padding:0.1rem 0.4rem;");
                            builder.AddAttribute(78, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnEpilogiTitlouSpoudonClicked(titlosSpoudonErgazomenouDto.Model)));
                            builder.AddMarkupContent(79, "<i class=\"fas fa-hand-pointer\"></i> Επιλογή");
                            builder.CloseElement();
                            builder.CloseElement();

                            builder.OpenComponent<TelerikComboBox<TitlosSpoudonDto, int?>>(81);
                            builder.AddAttribute(82, "Class", "w-100");
                            // Shows only the titles left by the last filtering, labelled by
                            // PerigrafiMeEidos.
                            builder.AddAttribute(83, "Data", model.AvailableTitloiSpoudon);
                            builder.AddAttribute(84, "TextField", "PerigrafiMeEidos");
                            builder.AddAttribute(85, "ValueField", "Id");
                            builder.AddAttribute(86, "Value", model.TitlosSpoudonId);
                            builder.AddAttribute(87, "Placeholder", "Επιλογή...");
                            builder.AddAttribute(88, "Filterable", true);
                            builder.AddAttribute(89, "ClearButton", true);
                            builder.AddAttribute(90, "FilterOperator", StringFilterOperator.Contains);
                            // The title combo stays disabled until the row has an institution, so
                            // titles are typed in only after an institution narrows them.
                            builder.AddAttribute(91, "Enabled", model.EkpaideftikoIdrymaId.HasValue);
                            builder.AddAttribute(92, "ValueChanged", EventCallback.Factory.Create<int?>(this, (int? id) => OnTitlosSpoudonChangedHandler(id, titlosSpoudonErgazomenouDto.Model.Id)));
                            builder.AddAttribute(93, "ValueExpression", (Expression<Func<int?>>)(() => titlosSpoudonErgazomenouDto.Model.TitlosSpoudonId));
                            builder.CloseComponent();
                            builder.CloseElement();
                        }

                        builder.OpenElement(94, "div");
                        builder.AddAttribute(95, "class", "form-group col-3 mb-1");
                        builder.AddMarkupContent(96, "<label>Είδος Τίτλου Σπουδών</label>");
                        // Kind and level are disabled text inputs. They only display values that
                        // the title and institution handlers derive, so they can't be edited
                        // directly.
                        builder.OpenElement(97, "input");
                        builder.AddAttribute(98, "type", "text");
                        builder.AddAttribute(99, "class", "form-control");
                        builder.AddAttribute(100, "value", model.EidosTitlouSpoudon);
                        builder.AddAttribute(101, "disabled");
                        builder.CloseElement();
                        builder.CloseElement();

                        builder.OpenElement(103, "div");
                        builder.AddAttribute(104, "class", "form-group col-3 mb-1");
                        builder.AddMarkupContent(105, "<label>Επίπεδο Σπουδών</label>");
                        builder.OpenElement(106, "input");
                        builder.AddAttribute(107, "type", "text");
                        builder.AddAttribute(108, "class", "form-control");
                        // The level may still be unset, for example on a new entry, and then the
                        // field stays empty.
                        builder.AddAttribute(109, "value", model.EpipedoSpoudon.HasValue ? EnumHelper.GetDescription((Enum)model.EpipedoSpoudon) : null);
                        builder.AddAttribute(110, "disabled");
                        builder.CloseElement();
                        builder.CloseElement();

                        builder.OpenElement(112, "div");
                        builder.AddAttribute(113, "class", "form-group col-3 mb-1");
                        builder.AddMarkupContent(114, "<label>Βαθμός</label>");
                        builder.OpenElement(115, "input");
                        builder.AddAttribute(116, "type", "number");
                        // The 0 to 20 range is only a browser input hint. The binder below stores
                        // whatever decimal parses.
                        builder.AddAttribute(117, "max", "20");
                        builder.AddAttribute(118, "min", "0");
                        builder.AddAttribute(119, "class", "form-control");
                        // Grade formatting and parsing both use the invariant culture, so the
                        // decimal separator is a dot whatever the user's locale.
                        builder.AddAttribute(120, "value", BindConverter.FormatValue(model.Vathmos, CultureInfo.InvariantCulture));
                        // Grade, dates, relevance and comments write straight into the model
                        // through their binders. Unlike the selection handlers, they don't raise
                        // OnEntityStateChanged.
                        builder.AddAttribute(121, "onchange", EventCallback.Factory.CreateBinder(this, (decimal? value) => titlosSpoudonErgazomenouDto.Model.Vathmos = value, model.Vathmos, CultureInfo.InvariantCulture));
                        builder.SetUpdatesAttributeName("value");
                        builder.CloseElement();
                        builder.CloseElement();

                        builder.OpenElement(123, "div");
                        builder.AddAttribute(124, "class", "form-group col-3 mb-1");
                        builder.AddMarkupContent(125, "<label>Ημ. Απόκτησης</label>");
                        builder.OpenComponent<TelerikDatePicker<DateTime>>(126);
                        builder.AddAttribute(127, "Class", "form-control");
                        builder.AddAttribute(128, "Value", model.ImerominiaApoktisis);
                        builder.AddAttribute(129, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, (DateTime value) => titlosSpoudonErgazomenouDto.Model.ImerominiaApoktisis = value));
                        builder.AddAttribute(130, "ValueExpression", (Expression<Func<DateTime>>)(() => titlosSpoudonErgazomenouDto.Model.ImerominiaApoktisis));
                        builder.CloseComponent();
                        builder.CloseElement();

                        builder.OpenElement(132, "div");
                        builder.AddAttribute(133, "class", "form-group col-3 mb-1");
                        builder.AddMarkupContent(134, "<label>Ημ. Κατάθεσης</label>");
                        builder.OpenComponent<TelerikDatePicker<DateTime>>(135);
                        builder.AddAttribute(136, "Class", "form-control");
                        builder.AddAttribute(137, "Value", model.ImerominiaKatathesis);
                        builder.AddAttribute(138, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, (DateTime value) => titlosSpoudonErgazomenouDto.Model.ImerominiaKatathesis = value));
                        builder.AddAttribute(139, "ValueExpression", (Expression<Func<DateTime>>)(() => titlosSpoudonErgazomenouDto.Model.ImerominiaKatathesis));
                        builder.CloseComponent();
                        builder.CloseElement();

                        builder.OpenElement(141, "div");
                        builder.AddAttribute(142, "class", "form-group col-3 mb-1");
                        builder.AddMarkupContent(143, "<label>Ημ. Αναγνώρισης</label>");
                        // The recognition date is the only nullable date picker, so it can be left
                        // empty. The summary hides it in that case.
                        builder.OpenComponent<TelerikDatePicker<DateTime?>>(144);
                        builder.AddAttribute(145, "Class", "form-control");
                        builder.AddAttribute(146, "Value", model.ImerominiaAnagnorisis);
                        builder.AddAttribute(147, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, (DateTime? value) => titlosSpoudonErgazomenouDto.Model.ImerominiaAnagnorisis = value));
                        builder.AddAttribute(148, "ValueExpression", (Expression<Func<DateTime?>>)(() => titlosSpoudonErgazomenouDto.Model.ImerominiaAnagnorisis));
                        builder.CloseComponent();
                        builder.CloseElement();

                        builder.OpenElement(150, "div");
                        builder.AddAttribute(151, "class", "form-group col-2 row mt-1");
                        builder.OpenElement(152, "div");
                        builder.AddAttribute(153, "class", "form-group col-12");
                        builder.AddMarkupContent(154, "<label>Ειδικός Τύπος</label>");
                        builder.OpenElement(155, "input");
                        builder.AddAttribute(156, "type", "text");
                        builder.AddAttribute(157, "class", "form-control");
                        // The special type is non-nullable, so a description is always shown. Rows
                        // with no title show the Kanenas description set by the title handler.
                        builder.AddAttribute(158, "value", EnumHelper.GetDescription((Enum)model.EidikosTyposTitlouGiaYpologismo));
                        builder.AddAttribute(159, "disabled");
                        builder.CloseElement();
                        builder.CloseElement();

                        builder.OpenElement(161, "div");
                        builder.AddAttribute(162, "class", "form-group col-12");
                        builder.AddMarkupContent(163, "<label>Συνάφεια Για ΜΚ</label>");
                        builder.OpenComponent<TelerikCheckBox<bool>>(164);
                        builder.AddAttribute(165, "Id", "Synafia");
                        builder.AddAttribute(166, "Value", model.Synafia);
                        builder.AddAttribute(167, "ValueChanged", EventCallback.Factory.Create<bool>(this, (bool value) => titlosSpoudonErgazomenouDto.Model.Synafia = value));
                        builder.AddAttribute(168, "ValueExpression", (Expression<Func<bool>>)(() => titlosSpoudonErgazomenouDto.Model.Synafia));
                        builder.CloseComponent();
                        builder.CloseElement();

                        builder.OpenElement(170, "div");
                        builder.AddAttribute(171, "class", "form-group col-12");
                        // Shows the filtered documents for this row's Id; the component gets the
                        // shared list and the row Id.
                        builder.OpenComponent<EggrafoElegmenoView>(172);
                        builder.AddAttribute(173, "EntityId", model.Id);
                        builder.AddAttribute(174, "Eggrafa", EggrafaPtyxiwn);
                        builder.CloseComponent();
                        builder.CloseElement();
                        builder.CloseElement();

                        builder.OpenElement(176, "div");
                        builder.AddAttribute(177, "class", "form-group col-6");
                        builder.AddMarkupContent(178, "<label>Σχόλια</label>");
                        builder.OpenElement(179, "textarea");
                        builder.AddAttribute(180, "class", "form-control");
                        builder.AddAttribute(181, "placeholder", "Σχόλια");
                        builder.AddAttribute(182, "value", BindConverter.FormatValue(model.Scholia));
                        builder.AddAttribute(183, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => titlosSpoudonErgazomenouDto.Model.Scholia = value, model.Scholia));
                        builder.SetUpdatesAttributeName("value");
                        builder.CloseElement();
                        builder.CloseElement();

                        // Concatenating a null title name yields just the prefix text.
                        string titlosModal = "Έγγραφα Τίτλου Σπουδών Εργαζομένου: " + model.TitlosSpoudon;
                        // Uploads are offered only for rows with a positive Id, so rows added in
                        // the browser must be saved before documents can be attached to them.
                        if (model.Id > 0)
                        {
                            builder.OpenComponent<UploadEggrafa>(184);
                            builder.AddAttribute(185, "Class", "form-group col-4 d-flex flex-column");
                            builder.AddAttribute(186, "ErgazomenosId", ErgazomenosId.Value);
                            builder.AddAttribute(187, "DmsDomainTypeId", (int?)model.Id);
                            builder.AddAttribute(188, "DmsDomainTypeName", "TitlosSpoudonErgazomenou");
                            builder.AddAttribute(189, "DmsDomainTypeNameFilter", ProsopikoDmsDomainTypes.TitlosSpoudon.Name);
                            builder.AddAttribute(190, "Eggrafa", EggrafaPtyxiwn);
                            builder.AddAttribute(191, "TitlosModal", titlosModal);
                            builder.AddAttribute(192, "TroposProvolis", TroposProvolisFormasEggrafouErgazomenou.MiniProvoliMeEidos);
                            // Forwards the child's new document list unchanged to this component's
                            // own parent callback.
                            builder.AddAttribute(193, "OnEggrafaErgazomenouChange", EventCallback.Factory.Create<List<ErgazomenosEggrafoListDto>>(this, (List<ErgazomenosEggrafoListDto> lst) => OnEggrafaErgazomenouChange.InvokeAsync(lst)));
                            builder.CloseComponent();
                        }
                        builder.CloseElement();

                        builder.OpenElement(195, "div");
                        builder.AddAttribute(196, "class", "col-1 d-flex align-items-center justify-content-center");
                        builder.OpenElement(197, "button");
                        builder.AddAttribute(198, "class", "btn btn-primary btn-danger mx-2 mt-2");
                        builder.AddAttribute(199, "type", "button");
                        // Delete only records the row Id. The confirmation dialog at the end
                        // becomes visible while IdToDelete has a value, and DeleteEntity acts on
                        // it after confirmation.
                        builder.AddAttribute(200, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { IdToDelete = titlosSpoudonErgazomenouDto.Model.Id; }));
                        builder.AddMarkupContent(201, "<i class=\"fas fa-trash-alt\"></i>");
                        builder.CloseElement();
                        builder.CloseElement();

                        if (IsCollapsableList)
                        {
                            builder.OpenElement(202, "span");
                            builder.AddAttribute(203, "class", "collapse-button");
                            // The collapse control is drawn only when collapsing is allowed, so
                            // non-collapsible lists always show the full form.
                            builder.AddAttribute(204, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => titlosSpoudonErgazomenouDto.IsCollapsed = !titlosSpoudonErgazomenouDto.IsCollapsed));
                            builder.AddMarkupContent(205, "<i class=\"fa fa-chevron-up\"></i>");
                            builder.CloseElement();
                        }
                        builder.CloseElement();
                    }
                }

                // The pager total counts all rows in CollapsableVM, not just the current slice,
                // and page changes go through OnPageChanged so the new slice gets filled in.
                if (IsPagedList)
                {
                    builder.OpenComponent<TelerikPager>(206);
                    builder.AddAttribute(207, "Class", "mx-2");
                    builder.AddAttribute(208, "Total", CollapsableVM.Count);
                    builder.AddAttribute(209, "PageSize", PageSize);
                    builder.AddAttribute(210, "Page", Page);
                    builder.AddAttribute(211, "PageSizes", PageSizes);
                    builder.AddAttribute(212, "PageChanged", EventCallback.Factory.Create<int>(this, (int page) => OnPageChanged(page)));
                    builder.AddAttribute(213, "PageSizeChanged", EventCallback.Factory.Create<int>(this, OnPageSizeChanged));
                    builder.CloseComponent();
                }
            }
            else
            {
                builder.AddMarkupContent(214, "<div class=\"row\"><small class=\"col-12 text-warning text-center w-100 my-1\"><i class=\"fas fa-exclamation-circle\"></i> Δεν υπάρχουν στοιχεία\r\n            </small></div>");
            }
            // Closes the section. The modal and the confirmation dialog are rendered outside it.
            builder.CloseElement();

            if (IsEpilogiTitlouSpoudonModalOpen)
            {
                builder.OpenComponent<Modal>(215);
                builder.AddAttribute(216, "FixedWidth", "90%");
                builder.AddAttribute(217, "Title", "Επιλογή Τίτλου Σπουδών");
                builder.AddAttribute(218, "IsOpen", IsEpilogiTitlouSpoudonModalOpen);
                // The modal is rendered only while the flag is true, so toggling the flag on close
                // always sets it back to false. The clicked row stays recorded until a title is
                // picked.
                builder.AddAttribute(219, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => IsEpilogiTitlouSpoudonModalOpen = !IsEpilogiTitlouSpoudonModalOpen));
                builder.AddAttribute(220, "ChildContent", (RenderFragment)(childBuilder =>
                {
                    childBuilder.OpenComponent<EpilogiTitlonSpoudonErgazomenou>(221);
                    // The picker is preset with the clicked row's institution, or with null when
                    // that row has none.
                    childBuilder.AddAttribute(222, "EkpaideftikoIdrymaId", ErgazomenosTitlosSpoudonClickedEpilogi?.EkpaideftikoIdrymaId);
                    childBuilder.AddAttribute(223, "OnEpilogiTitlouCompleted", EventCallback.Factory.Create<TitlosSpoudonDto>(this, OnEpilogiTitlouCompleted));
                    childBuilder.CloseComponent();
                }));
                builder.CloseComponent();
            }

            // The dialog is always in the tree. Its visibility follows IdToDelete, and cancel
            // clears the Id so the dialog hides without deleting.
            builder.OpenComponent<ConfirmationDialog>(224);
            builder.AddAttribute(225, "OnConfirm", EventCallback.Factory.Create(this, DeleteEntity));
            builder.AddAttribute(226, "Visible", IdToDelete.HasValue);
            builder.AddAttribute(227, "OnCancel", EventCallback.Factory.Create(this, (object _) => { IdToDelete = null; }));
            builder.AddAttribute(228, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε την Σπουδή;");
            builder.AddAttribute(229, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
            builder.CloseComponent();
        }
    }
}

/*
 * Code-behind for a Blazor component that manages the files attached to one AitisiAdeias. It
 * splits the Eggrafa parameter into entries tied to a protypo (those with DmsDomainTypeId set) and
 * loose ones (LoipaEggrafa), and it uploads, renames and deletes files through
 * ErgazomenoiEggrafaHttpService. AitisiAdeias, EidiAdeias and Eggrafa must be set before the
 * component initializes, because _buildInternalEggrafaCollections dereferences them with the
 * null-forgiving operator. Each handler that changes Eggrafa ends by rebuilding the derived lists,
 * which also re-renders the component. Edit rights are computed once, in OnInitializedAsync, and
 * are not recomputed when parameters change.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.FrontEnd.Extensions;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.Interfaces;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Eggrafa
{
    [Layout(typeof(LayoutChooser))]
    public partial class EggrafaAitisisList
    {
        private List<ErgazomenosEggrafoListDto>? eggrafa;
        [Inject] public ErgazomenoiEggrafaHttpService? ErgazomenoiEggrafaHttpService { get; set; }
        [Inject] public EidosAdeiasHttpService? EidosAdeiasHttpService { get; set; }
        [Inject] public CacheListsService? CacheListsService { get; set; }
        [Inject] private IProsopikoAppStateService? _appStateSrv { get; set; }
        [Parameter] public AitisiAdeiasDto? AitisiAdeias { get; set; }
        [Parameter] public List<int>? ErgazomenoiIdsPouKaneiSubmitAitiseisOxristis { get; set; }
        [Parameter] public List<EidosAdeiasDto>? EidiAdeias { get; set; }
        [Parameter]
        public List<ErgazomenosEggrafoListDto>? Eggrafa
        {
            get => eggrafa;
            set
            {
                // A null assignment becomes an empty list, so later Add and Remove calls on
                // Eggrafa have a list to work on. LoipaEggrafa is refreshed here too, so it
                // matches the new value even before OnParametersSet rebuilds everything.
                eggrafa = value ?? new List<ErgazomenosEggrafoListDto>();
                LoipaEggrafa = this.Eggrafa?
                    .Where(e => !e.DmsDomainTypeId.HasValue)
                    .ToList() ?? new List<ErgazomenosEggrafoListDto>();
                StateHasChanged();
            }
        }

        public List<EidosAdeiasProtypoEggrafoDto>? InitialProtypaEggrafa { get; private set; }
        /// <summary>
        /// Filled by _buildInternalEggrafaCollections with the protypa of the EidiAdeias chosen in
        /// the request's DiastimataAdeias.
        /// </summary>
        public List<EidosAdeiasProtypoEggrafoDto>? ProtypaEggrafaGiaEpilegmenaEidiAdeias { get; private set; }
        public List<EidosAdeiasProtypoEggrafoDto>? ProtypaEggrafaGiaPleonMiEpilegmenaEidiAdeias { get; private set; }

        public EidosEggrafouDto[]? EidiEggrafou { get; set; }
        public List<Pair<int, string>>? KatastaseisEggrafou { get; set; }
        public bool CanUserEdit { get; set; }
        /// <summary>
        /// Only assigned when the configured day limit is positive; otherwise it keeps the default
        /// DateTime.
        /// </summary>
        public DateTime StopEditDate { get; set; }
        public List<ErgazomenosEggrafoListDto>? LoipaEggrafa { get; set; }
        /// <summary>
        /// Entries whose DmsDomainTypeId points to a protypo that is not among the currently
        /// selected EidiAdeias.
        /// </summary>
        public List<ErgazomenosEggrafoListDto>? EggrafaGiaProtypoaEidiAdeiasPouDenEinaiPleonEpilegmena { get; set; }
        public List<EidosAdeiasDto> InitialSelectedEidiAdeiasInAitisi { get; set; } = new();

        protected override async Task OnInitializedAsync()
        {
            KatastaseisEggrafou = EnumHelper.GetDescriptionsList<KatastasiEggrafou>();
            EidiEggrafou = await CacheListsService!.GetAllEidiEggrafoyAdeiasCached();

            // Runs after the cache await, and only here, so CanUserEdit reflects the parameters
            // present at first initialization.
            _setUserCanEdit();
            _buildInternalEggrafaCollections();
        }

        protected override void OnParametersSet()
        {
            base.OnParametersSet();
            // Rebuilt on every parameter set because the parent may pass new AitisiAdeias,
            // EidiAdeias or Eggrafa lists.
            _buildInternalEggrafaCollections();
        }

        private void _setUserCanEdit()
        {
            // Users for whom IsAdminOrYpeythynosAdeion is true can edit with no date limit.
            if (_appStateSrv!.User.IsAdminOrYpeythynosAdeion())
            {
                CanUserEdit = true;
                return;
            }

            int maxDays = _appStateSrv!.ProsopikoFrontEndOptions.AdeiesOptions.MaxDiastimaSeImeresPouErgazomenosMporeiNaEpeksergasteiArxeia;

            // When maxDays is zero or negative, CanUserEdit is left unchanged for other users,
            // which is false by default.
            if (maxDays > 0)
            {
                // The user qualifies only with an ErgazomenosId, and then only as the request's
                // owner, as one of those the user fills in for, or as one listed in
                // ErgazomenoiIdsPouKaneiSubmitAitiseisOxristis.
                bool userIdIsValidAsErgazomenosUpdaterOfAitisi = _appStateSrv.User.ErgazomenosId is not null &&
                (AitisiAdeias!.ErgazomenosId == _appStateSrv.User.ErgazomenosId ||
                _appStateSrv.User.ErgazomenoiIdsPouAnaplironei.Contains(AitisiAdeias!.ErgazomenosId) ||
                ErgazomenoiIdsPouKaneiSubmitAitiseisOxristis!.Contains(_appStateSrv.User.ErgazomenosId!.Value));
                // For example, a request created on day D at 10:00 with maxDays 5 gives a
                // StopEditDate of day D+5 at 10:00. Editing is allowed only strictly before that
                // moment.
                StopEditDate = AitisiAdeias!.CreationTime.AddDays(maxDays);
                CanUserEdit = StopEditDate > DateTime.Now && userIdIsValidAsErgazomenosUpdaterOfAitisi;
            }

        }

        private void _buildInternalEggrafaCollections()
        {
            // Duplicate ids from several periods are harmless because the list is only used with
            // Contains.
            List<int> selectedEidiAdeiasInAitisi = AitisiAdeias!.DiastimataAdeias.Select(d => d.EidosAdeiasId).ToList();
            // Covers the protypa of every EidosAdeias, including unselected ones, so labels can
            // still be found for entries left over from earlier selections.
            IEnumerable<EidosAdeiasProtypoEggrafoDto> allProtypaEggrafa = EidiAdeias!.SelectMany(e => e.ProtypaEggrafa);
            List<EidosAdeiasProtypoEggrafoDto> protypaEggrafaGiaEpilegmenaEidiAdeias = EidiAdeias!
                .Where(e => selectedEidiAdeiasInAitisi.Contains(e.Id))
                .SelectMany(e => e.ProtypaEggrafa).ToList();

            ProtypaEggrafaGiaEpilegmenaEidiAdeias = protypaEggrafaGiaEpilegmenaEidiAdeias;
            // For example, with selected protypo ids {3, 4}, an entry with DmsDomainTypeId 7 lands
            // here, one with 3 does not, and one with null goes to LoipaEggrafa instead.
            EggrafaGiaProtypoaEidiAdeiasPouDenEinaiPleonEpilegmena = this.Eggrafa!
                .Where(e => e.DmsDomainTypeId.HasValue &&
                    !ProtypaEggrafaGiaEpilegmenaEidiAdeias.Any(pe => pe.Id == e.DmsDomainTypeId))
                .ToList();

            foreach (var palioEggrafo in EggrafaGiaProtypoaEidiAdeiasPouDenEinaiPleonEpilegmena)
            {
                EidosAdeiasProtypoEggrafoDto? protypoEggrafo = allProtypaEggrafa.FirstOrDefault(pe => pe.Id == palioEggrafo.DmsDomainTypeId);
                if (protypoEggrafo is not null)
                {
                    var perigrafiEidous = EidiAdeias!.FirstOrDefault(ea => ea.Id == protypoEggrafo.EidosAdeiasId)?.Perigrafi;
                    // Builds the label "<EidosAdeias Perigrafi> - <protypo Perigrafi>". If no
                    // EidosAdeias matches, the null part concatenates as empty, so the label
                    // starts with " - ".
                    palioEggrafo.DmsDomainTypePerigrafi = perigrafiEidous + " - " + protypoEggrafo.Perigrafi;
                }
            }
            LoipaEggrafa = this.Eggrafa!
                .Where(e => !e.DmsDomainTypeId.HasValue)
                .ToList();

            StateHasChanged();
        }

        private async Task OnAddEggrafaCliked(InputFileChangeEventArgs e)
        {
            var selectedDtos = new List<ErgazomenosEggrafoListDto>();
            var filesList = new List<TaldevelStreamContent>();

            // At most 10 files are taken per selection.
            foreach (var file in e.GetMultipleFiles(e.FileCount).Take(10))
            {
                // Each stream is capped at MaxAllowedUploadSizeInBytes; reading a larger file
                // fails.
                filesList.Add(new TaldevelStreamContent()
                {
                    FileName = file.Name,
                    StreamContent = new(file.OpenReadStream(_appStateSrv!.FrontEndOptions.MaxAllowedUploadSizeInBytes))
                });
                // One DTO per file, at the same index as its stream. Each is tied to this request
                // through DmsDomainType and typed with the first entry of EidiEggrafou.
                selectedDtos.Add(new()
                {
                    IsEggrafoAdeias = true,
                    DmsDomainType = $"Adeia-{AitisiAdeias!.Id}",
                    ErgazomenosId = AitisiAdeias!.ErgazomenosId,
                    KatastasiEggrafou = KatastasiEggrafou.ProskomiseKaiEpalitheutike,
                    ImerominiaProskomisis = DateTime.Now,
                    EidosEggrafouId = EidiEggrafou!.FirstOrDefault()!.Id,
                });
            }

            // Only response entries for this request that have no protypo are kept, and entries
            // whose Id is already in Eggrafa are skipped.
            foreach (var dto in (await ErgazomenoiEggrafaHttpService!.UploadFilesToEggrafa(selectedDtos, filesList))
                .Where(g => g.DmsDomainType == $"Adeia-{AitisiAdeias!.Id}" && !g.DmsDomainTypeId.HasValue).ToList())
            {
                if (!Eggrafa!.Select(i => i.Id).Contains(dto.Id))
                {
                    Eggrafa!.Add(dto);
                }
            }

            _buildInternalEggrafaCollections();
        }

        private async Task OnDeleteEggrafoClicked(ErgazomenosEggrafoListDto dto)
        {
            // The entry is removed locally only when the service reports success; the rebuild
            // happens either way.
            if (await ErgazomenoiEggrafaHttpService!.DeleteEggrafoErgazomenou(dto.Id))
            {
                Eggrafa!.Remove(dto);
            }

            _buildInternalEggrafaCollections();
        }

        private async Task OnCreateFileWithEmptyListClicked(InputFileChangeEventArgs e, EidosAdeiasProtypoEggrafoDto protypoEggrafoDto)
        {
            var selectedDto = new ErgazomenosEggrafoListDto()
            {
                IsEggrafoAdeias = true,
                DmsDomainType = $"Adeia-{AitisiAdeias!.Id}",
                ErgazomenosId = AitisiAdeias!.ErgazomenosId,
                KatastasiEggrafou = KatastasiEggrafou.ProskomiseKaiEpalitheutike,
                ImerominiaProskomisis = DateTime.Now,
                EidosEggrafouId = protypoEggrafoDto.EidosEggrafouId,
            };
            // Uploads the new entry tied to protypoEggrafoDto.Id. Whatever GetAllFiles then
            // returns for this request, employee and protypo replaces Eggrafa through its setter.
            await OnCreateSingleFileClicked(e, selectedDto, protypoEggrafoDto.Id);

            var responseAllEggrafa = await ErgazomenoiEggrafaHttpService!.GetAllFiles($"Adeia-{AitisiAdeias!.Id}", AitisiAdeias!.ErgazomenosId, protypoEggrafoDto.Id);

            Eggrafa = responseAllEggrafa;

            this._buildInternalEggrafaCollections();
        }

        private async Task OnCreateSingleFileClicked(InputFileChangeEventArgs e, ErgazomenosEggrafoListDto selectedDto, int? protypoEggrafoId)
        {
            var selectedDtos = new List<ErgazomenosEggrafoListDto>();
            selectedDto.DmsDomainType = $"Adeia-{AitisiAdeias!.Id}";
            // Equivalent to assigning protypoEggrafoId directly: null stays null.
            selectedDto.DmsDomainTypeId = protypoEggrafoId is null ? null : protypoEggrafoId.Value;
            selectedDto.ErgazomenosId = AitisiAdeias!.ErgazomenosId;
            selectedDto.KatastasiEggrafou = KatastasiEggrafou.ProskomiseKaiEpalitheutike;
            selectedDto.ImerominiaProskomisis = DateTime.Now;
            selectedDtos.Add(selectedDto);
            List<TaldevelStreamContent> filesList = new() {
                new() {
                        // Only the single e.File is uploaded, unlike the multi-file handler.
                        FileName = e.File!.Name,
                        StreamContent = new(e.File.OpenReadStream(_appStateSrv!.FrontEndOptions.MaxAllowedUploadSizeInBytes))
                    }
            };

            var responseAllEggrafa = await ErgazomenoiEggrafaHttpService!.UploadFilesToEggrafa(selectedDtos, filesList);
            // Copies the server's values onto the caller's DTO instance, so an entry already held
            // in Eggrafa is updated in place.
            _assignDmsFileToDto(selectedDto, responseAllEggrafa, filesList[0]);
            this._buildInternalEggrafaCollections();
        }

        private async Task OnChangeFileNameClicked(ErgazomenosEggrafoListDto eggrafo, string fileName)
        {
            // The new name is set locally before the call, and the result of RenameFile is not
            // checked.
            eggrafo!.DocumentName = fileName;
            await ErgazomenoiEggrafaHttpService!.RenameFile(eggrafo);
            StateHasChanged();
        }

        public async Task DeleteDmsFile(ErgazomenosEggrafoListDto eggrafo)
        {
            // DeleteFile returns a list of entries; the one with the same Id supplies the new
            // DmsId, MimeType and date, which become null if it is absent. The state is set to
            // SeLamekanoEkkremous regardless, and the entry stays in Eggrafa.
            var userStillHasEditAbilities = await ErgazomenoiEggrafaHttpService!.DeleteFile(eggrafo.Id);

            var dtoBefore = userStillHasEditAbilities!.Where(e => e.Id == eggrafo.Id).FirstOrDefault();
            eggrafo!.DmsId = dtoBefore?.DmsId;
            eggrafo!.MimeType = dtoBefore?.MimeType;
            eggrafo!.KatastasiEggrafou = KatastasiEggrafou.SeLamekanoEkkremous;
            eggrafo!.ImerominiaProskomisis = dtoBefore?.ImerominiaProskomisis;
            _buildInternalEggrafaCollections();
        }


        private bool CanUserViewEggrafo(ErgazomenosEggrafoListDto eggrafoListDto)
        {
            // Only the first value of the tuple returned by IsViewerUserEgkritis is used.
            var (isUserEgkritis, _) = AitisiAdeiasPermisions.IsViewerUserEgkritis(AitisiAdeias!, _appStateSrv!.User);

            // Viewing is allowed for the entry's own ErgazomenosId, for admin-or-Ypeythynos users,
            // or for an approver of the request.
            return eggrafoListDto.ErgazomenosId == _appStateSrv!.User.ErgazomenosId || _appStateSrv!.User.IsAdminOrYpeythynosAdeion() || isUserEgkritis;
        }

        private void _assignDmsFileToDto(ErgazomenosEggrafoListDto selectedDto,
            List<ErgazomenosEggrafoListDto>? responseAllEggrafa, TaldevelStreamContent taldevelStreamContent)
        {
            if (responseAllEggrafa is not null)
            {
                // The uploaded entry is matched by DocumentName equal to the uploaded file name;
                // the first match wins.
                var justUploadedEggrafoDto = responseAllEggrafa.Where(ae => ae.DocumentName == taldevelStreamContent.FileName).FirstOrDefault();

                selectedDto.DmsId = justUploadedEggrafoDto!.DmsId;
                selectedDto.DocumentName = justUploadedEggrafoDto.DocumentName;
                selectedDto.MimeType = justUploadedEggrafoDto.MimeType;
                selectedDto.ImerominiaProskomisis = justUploadedEggrafoDto.ImerominiaProskomisis;
                selectedDto.KatastasiEggrafou = justUploadedEggrafoDto.KatastasiEggrafou;
                selectedDto.EidosEggrafouPerigrafi = justUploadedEggrafoDto.EidosEggrafouPerigrafi;
            }
        }
    }
}

/*
 * Shows an employee's profile and lets the user attach, replace or remove its profile image. When
 * the route carries an id, initialization fetches the profile, picks the next salary step and
 * grade with their dates from its calculation data, and turns any linked image into a data URI for
 * display. A picked file is read into memory and copied into Eikona. Saving then creates or
 * updates that file record, links its id to the profile and reloads the image. Eikona is the state
 * all image handlers share, and its Id decides whether a save creates or updates.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.Abstractions;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Interfaces;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Telerik.Blazor.Components;
using Telerik.DataSource;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ergazomenos
{
    [Authorize]
    [Layout(typeof(OrganogrammaApp.Shared.LayoutChooser))]
    [Route("/Ergazomenos/Preview/")]
    [Route("/Ergazomenos/Preview/{ErgazomenosId:int}/")]
    public partial class ErgazomenosPreview
    {
        /// <summary>
        /// Null under the first route; initialization then loads nothing and Model stays an empty
        /// profile.
        /// </summary>
        [Parameter]
        public int? ErgazomenosId { get; set; }

        [Inject]
        public PairsProsopikoHttpService PairsHttpService { get; set; } = default!;

        [Inject]
        public ErgazomenosProfileHttpService ErgazomenosProfileHttpService { get; set; } = default!;

        [Inject]
        public DBFileInfoHttpService DBFileInfoHttpService { get; set; } = default!;

        [Inject]
        protected Sotsera.Blazor.Toaster.IToaster toastService { get; set; } = default!;

        [Inject]
        public IProsopikoAppStateService _appStateSrv { get; set; } = default!;

        public string YpologismosText { get; set; } = default;
        public DateTime? YpologismosDate { get; set; } = default;

        public ErgazomenosProfileDto Model { get; set; } = new ErgazomenosProfileDto();
        /// <summary>
        /// Starts with Id 0, which OnSaveClicked treats as a record not yet stored.
        /// </summary>
        public DBFileInfoDto Eikona { get; set; } = new DBFileInfoDto();

        public string Base64ImageSrc { get; set; } = default;

        public bool IsAddProfileImageModalOpen { get; set; } = false;
        public bool IsLoading { get; set; } = false;

        public string EpomenoMisthologikoKlimakio { get; set; }
        public DateTime? ImerominiaEpomenouKlimakiou { get; set; }

        public string EpomenoVathmologikoKlimakio { get; set; }
        public DateTime? ImerominiaEpomenouVathmou { get; set; }

        public List<string> TopothetiseisList { get; set; } = default!;

        protected async override Task OnInitializedAsync()
        {
            if (ErgazomenosId != null)
            {
                IsLoading = true;
                Model = await ErgazomenosProfileHttpService.GetProfileById(ErgazomenosId.Value);
                // When the assigned step is the current one, the next step is shown; otherwise the
                // assigned step is still pending and is shown with its receipt date. If
                // StoicheiaYpologismou is null, both sides are null and equal, so the next-step
                // value is read, which is also null.
                EpomenoMisthologikoKlimakio = Model.StoicheiaYpologismou?.KlimakioId == Model.StoicheiaYpologismou?.TrexonKlimakioId ? Model.StoicheiaYpologismou?.EpomenoMisthologikoKlimakio : Model.StoicheiaYpologismou?.MisthologikoKlimakio;
                ImerominiaEpomenouKlimakiou = Model.StoicheiaYpologismou?.KlimakioId == Model.StoicheiaYpologismou?.TrexonKlimakioId ? Model.StoicheiaYpologismou?.ImerominiaEpomenouKlimakiou : Model.StoicheiaYpologismou?.ImerominiaLipsiKlimakiou;

                // The grade follows the same rule: the next grade is shown only when the held
                // grade already equals the proposed one.
                EpomenoVathmologikoKlimakio = Model.StoicheiaYpologismou?.VathmosId == Model.StoicheiaYpologismou?.ProtinomenosVathmosId ? Model.StoicheiaYpologismou?.EpomenoVathmologikoKlimakio : Model.StoicheiaYpologismou?.ProtinomenosVathmos;
                ImerominiaEpomenouVathmou = Model.StoicheiaYpologismou?.VathmosId == Model.StoicheiaYpologismou?.ProtinomenosVathmosId ? Model.StoicheiaYpologismou?.ImerominiaEpomenouVathmou : Model.StoicheiaYpologismou?.ImerominiaLipsiVathmou;
                // Turns "A, B" into "A" and "B"; the list stays null when the snapshot or its
                // description is null.
                TopothetiseisList = Model?.ErgazomenosSnapshot?.TopothetiseisPerigrafi?.Split(',')?.Select(s => s.Trim())?.ToList();

                if (Model.EikonaId != null)
                {
                    await _setEikonaErgazomenou(Model.EikonaId!.Value);
                }
                IsLoading = false;
            }
        }

        public async Task OnSaveClicked()
        {
            //send to http handler for saving changes to profile
            IsLoading = true;
            if (Eikona != null)
            {
                // A nonzero Id means the record came from the server or an earlier save, so it is
                // updated in place; Id 0 means the picked file was never stored.
                if (Eikona.Id != 0)
                {
                    Eikona = await DBFileInfoHttpService.Update(Eikona);
                }
                else
                {
                    Eikona = await DBFileInfoHttpService.Create(Eikona);
                }
                Model.EikonaId = Eikona.Id;
            }

            // The id returned by the server replaces the one just set, so the page keeps the link
            // the profile actually stores.
            Model.EikonaId = await ErgazomenosProfileHttpService.UpdateEikonaErgazomenou(Model);

            if (Model.EikonaId != null)
            {
                // Refetching rebuilds Base64ImageSrc from the stored content.
                await _setEikonaErgazomenou(Model.EikonaId.Value);
            }
            OnAddProfileImageModalClosed();
            IsLoading = false;
        }

        private async Task OnProfileImageDelete()
        {
            if (ErgazomenosId != null)
            {
                // The profile's link is cleared before its file record is deleted, and only when
                // the route carries an id.
                Model.EikonaId = null;
                Model.EikonaId = await ErgazomenosProfileHttpService.UpdateEikonaErgazomenou(Model);
            }

            // Resetting Eikona afterwards gives it Id 0, so the next save creates a new record.
            await DBFileInfoHttpService.Delete(Eikona.Id);
            //Clean delete profile image file.
            Eikona = new();

        }

        private void OnProfileImageModalOpened()
        {
            IsAddProfileImageModalOpen = true;
        }

        private void OnAddProfileImageModalClosed()
        {
            IsAddProfileImageModalOpen = false;
        }

        private async Task HandlerFilesSelection(InputFileChangeEventArgs e)
        {
            // Only the browser-reported content type is checked; any other type raises an error
            // toast and leaves Eikona unchanged.
            if (e.File.ContentType.StartsWith("image/"))
            {
                try
                {
                    // If the file is larger than MaxAllowedUploadSizeInBytes, reading throws and
                    // the catch below only writes the message to the console. Eikona then stays as
                    // it was.
                    var streamImg = e.File.OpenReadStream(_appStateSrv.FrontEndOptions.MaxAllowedUploadSizeInBytes);

                    using (var ms = new MemoryStream())
                    {
                        await streamImg.CopyToAsync(ms);
                        //Обработка фотографии

                        var bytes = ms.ToArray();//bytes[] for upload

                        // create a base64 string from uploaded picture 
                        _createBase64StringFromByteArray(bytes);

                        // Fills the current Eikona and keeps its Id, so replacing a loaded image
                        // updates that record on save.
                        _fillModelFromFile(e.File, bytes);

                    }
                }
                catch (Exception ex)
                {
                    Console.Write(ex.Message);
                }
            }
            else
            {
                toastService.Error($"Ο τύπος αρχείου που ανεβάσατε δεν είναι τύπος εικόνας.");
            }
        }

        private async Task _setEikonaErgazomenou(int EikonaId)
        {
            Eikona = await DBFileInfoHttpService.GetById(EikonaId);

            // Base64ImageSrc keeps its earlier value when the fetched record has no content.
            if (Eikona.FileContent != null)
            {
                Base64ImageSrc = _createBase64StringFromByteArray(Eikona.FileContent);
            }
        }

        /// <summary>
        /// Bytes 1, 2, 3 give "data:image;base64,AQID"; the media type is always the generic
        /// "image", never the file's own type.
        /// </summary>
        private string _createBase64StringFromByteArray(byte[] content)
        {
            // create a base64 string from uploaded picture 
            var base64String = System.Convert.ToBase64String(content);
            // format that string for correct display
            return "data:" + "image" + ";base64," + base64String;
        }

        protected void _fillModelFromFile(IBrowserFile file, byte[] fileContentBytes)
        {
            Eikona.FileName = file.Name;//for save 
            Eikona.FileContent = fileContentBytes;

            //load photo image
            if (file.ContentType.StartsWith("image/"))
            {
                Eikona.DatabaseFileInfoType = DatabaseFileInfoType.Image;
                // "photo.png" gives "/images/photo.png". For a non-image type, FileName and
                // FileContent are still set, but the type and path keep their old values.
                Eikona.FilePath = "/images/" + file.Name;
            }
        }
    }
}

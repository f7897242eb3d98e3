/*
 * Blazor page for creating or editing one database file record, reached by two routes, where an id
 * in the route selects edit mode. On start it loads the type choices and, when editing, fetches
 * the record and builds a preview from its stored bytes. An image picked in the file input is read
 * into Model.FileContent and turned into a base64 data URI for the preview, and its name and path
 * are copied onto Model. Saving sends Model to the HTTP service. Model and Base64ImageSrc are the
 * state the handlers share.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Sotsera.Blazor.Toaster;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi
{
    [Authorize]
    [Layout(typeof(LayoutChooser))]
    [Route("/Diaxeirisi/DBFileInfos/Create")]
    [Route("/Diaxeirisi/DBFileInfos/{DbfileinfoId:int}/")]
    public partial class DbfileinfoDetail : ComponentBase
    {
        #region States

        /// <summary>
        /// Filled from the second route. It is null on the create route until OnSaveClicked stores
        /// the created record's id.
        /// </summary>
        [Parameter] public int? DbfileinfoId { get; set; }
        public DBFileInfoDto Model { get; set; } = new();
        #endregion States

        #region Dependencies
        [Inject] public DBFileInfoHttpService DBFileInfoHttpService { get; set; }
        [Inject] protected NavigationManager NavigationManager { get; set; }
        [Inject] protected IToaster toastService { get; set; }
        [Inject] public IProsopikoAppStateService _appStateSrv { get; set; }
        #endregion Dependencies

        #region Extra Helpers
        /// <summary>
        /// Pairs of each DatabaseFileInfoType value with its description, used to fill the type
        /// choice. It is built once in OnInitializedAsync, before any record is loaded.
        /// </summary>
        public List<Pair<int, string>> TypoiDBFileInfo { get; set; }
        public string Base64ImageSrc { get; set; } = null;
        #endregion Extra Helpers

        #region Lifecycle Methods
        protected override async Task OnInitializedAsync()
        {
            TypoiDBFileInfo = EnumHelper.GetDescriptionsList<DatabaseFileInfoType>();
            if (DbfileinfoId.HasValue) // if it is an edit page
            {
                Model = await DBFileInfoHttpService.GetById(DbfileinfoId.Value);
                // An item saved without a file, or with an empty one, leaves Base64ImageSrc null, so
                // the page shows the upload label and no preview.
                if (Model.FileContent?.Length > 0)
                {
                    _createImageFromBytesArray(Model.FileContent);
                }
            }
            // Runs on both routes after any load, writing Model's current type back through the
            // same handler the type choice uses.
            OnDatabaseFileInfoTypeChanged((int)Model.DatabaseFileInfoType);
        }
        #endregion Lifecycle Methods

        #region Event Handlers
        /// <summary>
        /// Receives the enum's numeric value from the page and casts it. The cast does not check
        /// the number, so a value with no matching member is stored as it is.
        /// </summary>
        public void OnDatabaseFileInfoTypeChanged(int typosDBFileInfo)
        {
            Model.DatabaseFileInfoType = (DatabaseFileInfoType)typosDBFileInfo;
        }
        public async Task OnSaveClicked()
        {
            // Only the route id picks Update or Create. A create sets it, and Model's Id, from the
            // created record, so a later save updates that record instead of creating another.
            if (DbfileinfoId.HasValue)
            {
                await DBFileInfoHttpService.Update(Model);
            }
            else
            {
                var created = await DBFileInfoHttpService.Create(Model);
                if (created != null)
                {
                    DbfileinfoId = Model.Id = created.Id;
                }
            }
            // The preview is rebuilt from the bytes already held in Model. Only the created
            // record's Id is read back.
            if (Model.FileContent?.Length > 0)
            {
                _createImageFromBytesArray(Model.FileContent);
            }
        }
        #endregion Event Handlers

        #region Helper Methods
        private async Task HandlerFilesSelection(InputFileChangeEventArgs e)
        {
            if (e.File.ContentType.StartsWith("image/"))
            {
                try
                {
                    // The size limit comes from the front-end options. When that read throws, the
                    // catch below only writes the message to the console, and Model keeps its
                    // earlier bytes.
                    var stream = e.File.OpenReadStream(_appStateSrv.FrontEndOptions.MaxAllowedUploadSizeInBytes);
                    using (var ms = new MemoryStream())
                    {
                        await stream.CopyToAsync(ms);
                        byte[] BinaryData =  ms.ToArray();
                        Model.FileContent = BinaryData;
                        _createImageFromBytesArray(BinaryData);
                    }
                    // Runs only after the bytes are stored, so a failed read leaves the name, type
                    // and path as they were.
                    _fillModelFromFile(e.File);
                    toastService.Success("Το αρχείο έχει προστεθεί.");
                }
                catch (Exception ex)
                {
                    Console.Write(ex.Message);
                }
            }
            else
            {
                toastService.Error("Ο τύπος αρχείου που ανεβάσατε δεν είναι τύπος εικόνας.");
            }
        }
       
        protected void _fillModelFromFile(IBrowserFile file)
        {
            Model.FileName = file.Name;
            // When called from HandlerFilesSelection this always holds, since that method checks
            // the same prefix. For example, photo.png sets the type to Image and the path to
            // /images/photo.png.
            if (file.ContentType.StartsWith("image/"))
            {
                Model.DatabaseFileInfoType = DatabaseFileInfoType.Image;
                Model.FilePath = "/images/" + file.Name;
            }
        }
        private void _createImageFromBytesArray(byte[] fileContent)
        {
            // Create base64 string from binary content
            var Base64String = Convert.ToBase64String(fileContent);
            // The URI names only the general image type and not the upload's exact content type,
            // so the same prefix serves both loaded and newly picked images.
            string imageSrc = $"data:image;base64,{Base64String}";
            Base64ImageSrc = imageSrc;
        }
        #endregion Helper Methods
    }
}

/*
 * Uploads APD files chosen in a file input and keeps the server's import response for display.
 * Only the first ten selected files are used. Each one is opened as a stream capped at the size
 * limit from the app state service. If no file is chosen, a warning toast is shown and nothing is
 * sent.
 */
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using Microsoft.AspNetCore.Components.Forms;
using Sotsera.Blazor.Toaster;
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Apd
{
    [Microsoft.AspNetCore.Components.Layout(typeof(LayoutChooser))]
    public partial class ImportApdFile
    {
        private ImportApdFilesResponse importApdFilesResponse;
        private bool uploadingFiles = false;
        private List<TaldevelStreamContent> filesList = new List<TaldevelStreamContent>();

        [Microsoft.AspNetCore.Components.Inject] public IMisthodosiaAppStateService _appStateSrv { get; set; }
        [Microsoft.AspNetCore.Components.Inject] public ApdArcheiaHttpService _srv { get; set; }
        [Microsoft.AspNetCore.Components.Inject] public IToaster _toaster { get; set; }

        /// <summary>
        /// Builds a fresh list on each selection, so files from an earlier pick are not sent again.
        /// </summary>
        private async Task OnCreateFilesClicked(InputFileChangeEventArgs e)
        {
            filesList = new List<TaldevelStreamContent>();
            // Passing FileCount as the maximum keeps GetMultipleFiles from throwing on large
            // selections; Take(10) then keeps just the first ten.
            foreach (var file in e.GetMultipleFiles(e.FileCount).Take(10))
            {
                filesList.Add(new TaldevelStreamContent()
                {
                    FileName = file.Name,
                    StreamContent = new StreamContent(file.OpenReadStream(_appStateSrv.FrontEndOptions.MaxAllowedUploadSizeInBytes))
                });
            }

            if (filesList.Count > 0)
            {
                uploadingFiles = true;
                // The response replaces any earlier one.
                importApdFilesResponse = await _srv.ImportApdFiles(filesList);
            }
            else
            {
                _toaster.Warning("Παρακαλώ επιλέξτε αρχεία.");
                return;
            }
        }
    }
}

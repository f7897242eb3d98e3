/*
 * Code-behind for a Blazor component that lists log files and lets the user download one or view
 * it in a Monaco editor inside a modal. On initialization it loads the list from
 * ConfigurationHttpService, or uses a fixed list of three entries when IsDev is true. Viewing and
 * downloading both fetch a file's bytes by name through the same service. Viewing decodes the
 * bytes as UTF-8 text and shows a warning toast when nothing comes back.
 */
using BlazorMonaco;
using BlazorMonaco.Editor;
using FenraRo.Blazor.NorlaVex.Services;
using FenraRo.Blazor.NorlaVex.Utils;
using FenraRo.Core.Models;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor.Components;

namespace FenraRo.Blazor.NorlaVex.Components
{
    public partial class LogFiles
    {
        [Parameter] public string? PageTitle { get; set; }
        [Parameter] public bool IsDev { get; set; }

        [Inject] public IJSRuntime Js { get; set; }
        [Inject] public ConfigurationHttpService ConfigurationApiSrv { get; set; }
        [Inject] public IToaster Toaster { get; set; }
        
        private List<LogFileInfoDto> AvailableLogFiles { get; set; }
        private bool IsLoading { get; set; }
        private bool IsModalOpen { get; set; }
        /// <summary>
        /// Created at declaration, so OnShowLogFile never calls SetValue on null.
        /// </summary>
        private StandaloneCodeEditor Editor { get; set; } = new StandaloneCodeEditor();
        private string SelectedFileName { get; set; } = "";

        protected override async Task OnInitializedAsync()
        {
            await LoadData();
        }

        private async Task LoadData()
        {
            // When IsDev is true, the service is not called at all.
            if(!IsDev)
                AvailableLogFiles = await ConfigurationApiSrv.GetAvailableLogFiles();
            else
            {
                AvailableLogFiles = new List<LogFileInfoDto>
                {
                    new LogFileInfoDto
                    {
                        FileName = "taldevel-xyta-serilog20220301.log",
                        FileNameBase64 = "ZWdyaXRvcy14eXRhLXNlcmlsb2cyMDIyMDMwMS5sb2c=",
                        FileSize = 11016,
                        LastModified = DateTime.Parse("2022-03-01T16:02:11"),
                    },
                    new LogFileInfoDto
                    {
                        FileName = "taldevel-xyta-serilog20220228.log",
                        FileNameBase64 = "ZWdyaXRvcy14eXRhLXNlcmlsb2cyMDIyMDIyOC5sb2c=",
                        FileSize = 6828,
                        LastModified = DateTime.Parse("2022-02-28T18:26:00"),
                    },
                    new LogFileInfoDto
                    {
                        FileName = "taldevel-xyta-serilog20220226.log",
                        FileNameBase64 = "ZWdyaXRvcy14eXRhLXNlcmlsb2cyMDIyMDIyNi5sb2c=",
                        FileSize = 12758,
                        LastModified = DateTime.Parse("2022-02-26T20:49:33"),
                    },
                };
            }
            // Forces a re-render so the list shows once it is assigned.
            StateHasChanged();
        }

        /// <summary>
        /// Fetches the bytes by name and passes them, with the same name, to FileUtils.SaveAsAsync
        /// along with the JS runtime.
        /// </summary>
        private async Task OnDownloadLogFile(string logFile)
        {
            var file = await ConfigurationApiSrv.GetLogFile(logFile);
            await FileUtils.SaveAsAsync(Js, logFile, file);
        }

        private async Task OnShowLogFile(string logFile)
        {
            SelectedFileName = logFile;
            // The modal opens and the loading flag is set before the await, so the UI can show the
            // modal as loading while the file is fetched.
            IsModalOpen = true;
            IsLoading = true;
            var file = await ConfigurationApiSrv.GetLogFile(logFile);
            if (file != null)
            {
                var fileContents = System.Text.Encoding.UTF8.GetString(file, 0, file.Length);
                await Editor.SetValue(fileContents);
            }
            else
            {
                // A null result closes the modal again and warns with a toast instead of leaving
                // an empty editor on screen.
                IsModalOpen = false;
                Toaster.Warning("Δε μπορέσαμε να φορτώσουμε το αρχείο.");
            }
            IsLoading = false;
        }

        /// <summary>
        /// Sets JSON highlighting for the log text shown in the editor.
        /// </summary>
        private StandaloneEditorConstructionOptions EditorConstructionOptions(StandaloneCodeEditor editor)
        {
            return new StandaloneEditorConstructionOptions
            {
                Language = "json",
            };
        }

        static string FileSizeToHumanReadable(double size)
        {
            var sizes = new[] { "B", "KB", "MB", "GB", "TB" };
            var index = 0;
            // Divides by 1024 until the value drops below 1024 or the largest unit is reached. For
            // example, 11016 becomes 10.76 at index 1 and is printed as '11 KB'. Values of 1024 TB
            // or more stay in TB.
            for (var j = sizes.Length - 1; size >= 1024 && index < j; size /= 1024, index++) ;
            return $"{Math.Round(size)} {sizes[index]}";
        }
    }
}

/*
 * Lists report templates in a grid and lets the user filter them, mark one as default or
 * auto-print, create, upload, download, edit and delete them through ReportsHttpService. Outside
 * dev mode, data arrives through LoadData, which every mutating handler calls again so the grid
 * reflects the server after each change. ReportList holds the full set and ReportListFiltered the
 * rows shown. The two filter handlers rebuild ReportListFiltered from ReportList and store their
 * criteria in _filterModel, so the active filters survive each reload. On first render the grid is
 * grouped by ReportEngine.
 */
using FenraRo.Blazor.NorlaVex.Models.Dto;
using FenraRo.Blazor.NorlaVex.Models.ViewModels;
using FenraRo.Blazor.NorlaVex.Services;
using FenraRo.Blazor.NorlaVex.Utils;
using FenraRo.Core.Models;
using FenraRo.Core.Models.Common;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.JSInterop;
using Sotsera.Blazor.Toaster;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.DataSource;
using Telerik.DataSource.Extensions;
using Toolbelt.Blazor.HeadElement;

namespace FenraRo.Blazor.NorlaVex.Components
{
    public partial class Reports
    {
        /// <summary>
        /// Holds the active description text and report-key selection; the filter handlers read the
        /// other filter's value from here to combine both.
        /// </summary>
        private FilterModel _filterModel = new();

        /// <summary>
        /// A single instance reused for every new-report request; OnCreateReport overwrites its
        /// fields each time rather than allocating a new one.
        /// </summary>
        private readonly ReportListDto _curReport = new();

        [Parameter]
        public List<ComboboxItemDto> EidosComboList { get; set; }

        [Parameter]
        public bool IsDev { get; set; } = false;

        [Parameter]
        public string PageTitle { get; set; }

        [Parameter]
        public ApplicationUserDto ApplicationUserDto { get; set; }

        [CascadingParameter] public DialogFactory Dialogs { get; set; }

        [Inject]
        public IJSRuntime JsRuntime { get; set; }

        [Inject]
        public ReportsHttpService ReportsApiService { get; set; }

        [Inject]
        private IToaster _toaster { get; set; }

        /// <summary>
        /// Full, unfiltered result of the last load; null until LoadData or the dev branch assigns
        /// it.
        /// </summary>
        private List<ReportListDto> ReportList { get; set; }

        /// <summary>
        /// Rows bound to the grid; may be the same list instance as ReportList when no filter is
        /// active.
        /// </summary>
        private List<ReportListDto> ReportListFiltered { get; set; }

        private TelerikGrid<ReportListDto> GridRef { get; set; }

        /// <summary>
        /// Page sizes offered by the grid pager; PageSize starts at 10, which is one of them.
        /// </summary>
        private List<int> _pageSizesList = new List<int>() { 5, 10, 20, 25, 30 };

        private int PageSize { get; set; } = 10;

        /// <summary>
        /// Id of the row pending deletion; OnDelete acts only when this is non-null and always
        /// clears it afterwards.
        /// </summary>
        private int? IdToDelete { get; set; }

        private bool IsCreatingNewReport { get; set; }

        private bool IsLoading { get; set; }


        protected override async Task OnInitializedAsync()
        {
            // Normal path: fetch from the API, which also applies any stored filters.
            if (!IsDev)
            {
                await LoadData();
            }
            else
            {
                // Sample rows share a ReportKey to show one original template plus its copies (for
                // example key 91 has three .docx variants, one of them default), and cover both
                // engines so grouping shows two groups.
                ReportList = new List<ReportListDto>()
                {
                    new ReportListDto(){
                        AutomatiEktiposi=false,
                        FileBase64=null,
                        Id=1,
                        OnomaEktypotikou="ReportXk.mrt",
                        Original=true,
                        Perigrafi="Εκτυπωτικό Χρηματικού Καταλόγου",
                        Proepilegmeno=true,
                        ReportKey=27,
                        SeiraEmfanisis=1,
                        ReportEngine = ReportEngineEnum.Stimulsoft
                    },
                    new ReportListDto(){
                        AutomatiEktiposi=false,
                        FileBase64=null,
                        Id=3,
                        OnomaEktypotikou="ReportOikothen.mrt",
                        Original=true,
                        Perigrafi="Εκτυπωτικό Οίκοθεν",
                        Proepilegmeno=true,
                        ReportKey=21,
                        SeiraEmfanisis=1,
                        ReportEngine= ReportEngineEnum.Stimulsoft
                    },
				    new ReportListDto(){
                        AutomatiEktiposi=false,
                        FileBase64=null,
                        Id=3,
                        OnomaEktypotikou="ReportOikothen.mrt",
                        Original=false,
                        Perigrafi="Εκτυπωτικό Οίκοθεν",
                        Proepilegmeno=true,
                        ReportKey=21,
                        SeiraEmfanisis=1,
                        ReportEngine= ReportEngineEnum.Stimulsoft
                    },
                    new ReportListDto(){
                        AutomatiEktiposi=false,
                        FileBase64=null,
                        Id=1002,
                        OnomaEktypotikou="ReportXreosi.mrt",
                        Original=true,
                        Perigrafi="Εκτυπωτικό Χρέωσης",
                        Proepilegmeno=true,
                        ReportKey=31,
                        SeiraEmfanisis=1,
                        ReportEngine= ReportEngineEnum.Stimulsoft
                    },
                    new ReportListDto(){
                        AutomatiEktiposi=false,
                        FileBase64=null,
                        Id=2,
                        OnomaEktypotikou="ReportApodeixh.mrt",
                        Original=true,
                        Perigrafi="Εκτυπωτικό Απόδειξης",
                        Proepilegmeno=true,
                        ReportKey=61,
                        SeiraEmfanisis=1,
                        ReportEngine= ReportEngineEnum.Stimulsoft
                    },
                    new ReportListDto(){
                        AutomatiEktiposi=false,
                        FileBase64=null,
                        Id=1003,
                        OnomaEktypotikou="ReportApodeixh.mrt",
                        Original=false,
                        Perigrafi="Εκτυπωτικό Απόδειξης",
                        Proepilegmeno=false,
                        ReportKey=61,
                        SeiraEmfanisis=1,
                        ReportEngine= ReportEngineEnum.Stimulsoft
                    },
                    new ReportListDto(){
                        AutomatiEktiposi=false,
                        FileBase64=null,
                        Id=2,
                        OnomaEktypotikou="ReportAnathesis.docx",
                        Original=true,
                        Perigrafi="Εκτυπωτικό Ανάθεσης",
                        Proepilegmeno=false,
                        ReportKey=91,
                        SeiraEmfanisis=1,
                        ReportEngine= ReportEngineEnum.OpenXml
                    },
                    new ReportListDto(){
                        AutomatiEktiposi=false,
                        FileBase64=null,
                        Id=2,
                        OnomaEktypotikou="ReportAnathesis2.docx",
                        Original=false,
                        Perigrafi="Εκτυπωτικό Ανάθεσης 2",
                        Proepilegmeno=true,
                        ReportKey=91,
                        SeiraEmfanisis=1,
                        ReportEngine= ReportEngineEnum.OpenXml
                    },
                    new ReportListDto(){
                        AutomatiEktiposi=false,
                        FileBase64=null,
                        Id=2,
                        OnomaEktypotikou="ReportAnathesis3.docx",
                        Original=false,
                        Perigrafi="Εκτυπωτικό Ανάθεσης 3",
                        Proepilegmeno=false,
                        ReportKey=91,
                        SeiraEmfanisis=1,
                        ReportEngine= ReportEngineEnum.OpenXml
                    }
                };

                // No filtering is applied in dev mode, so the grid shows every sample row.
                ReportListFiltered = ReportList;

                StateHasChanged();
            }
        }

        protected override async Task OnAfterRenderAsync(bool firstRender)
        {
            if (firstRender)
            {
                // Grouping can only be set once the grid reference exists, which is after the
                // first render; later renders skip this so a user's own grouping is not reset.
                await GridRef?.SetStateAsync(new GridState<ReportListDto>
                {
                    GroupDescriptors = new List<GroupDescriptor>
                    {
                        new GroupDescriptor
                        {
                            // Groups rows by the ReportEngine property, so Stimulsoft and OpenXml
                            // templates appear in separate groups.
                            Member = "ReportEngine",
                            MemberType = typeof(Enum)
                        }
                    }
                });
            }
            await base.OnAfterRenderAsync(firstRender);
        }

        private async Task LoadData()
        {
            // Raising IsLoading and re-rendering before the await lets the loading state appear
            // while the request is in flight.
            IsLoading = true;

            StateHasChanged();

            ReportList = await ReportsApiService.GetAllReports();

            // Reapplies the stored key filter to the fresh data; this call also reapplies the
            // stored description filter, so both survive the reload.
            OnStatusFilterChanged(_filterModel.ReportKeys);

            IsLoading = false;

            StateHasChanged();
        }

        private async void OnProepilegmenoChanged(ReportListDto report)
        {
            // Sends both the ReportKey and the Id, making this Id the default among templates that
            // share the key.
            await ReportsApiService.SetProepilegmenoReportId(report.ReportKey, report.Id);

            await LoadData();
        }

        private async void OnAutomatiEktiposiChanged(ReportListDto report)
        {
            // The bool flag is sent as 1 for true and 0 for false.
            await ReportsApiService.SetAutomatiEktiposiReportId(report.Id, Convert.ToInt32(report.AutomatiEktiposi));

            await LoadData();
        }

        private void OnCreateReport(ReportListDto report)
        {
            // The new report inherits the source row's Id, ReportKey and engine; text fields are
            // cleared and it is marked non-original and non-default so the user must supply a name
            // and description.
            _curReport.Id = report.Id;
            _curReport.ReportKey = report.ReportKey;
            _curReport.Original = false;
            _curReport.OnomaEktypotikou = null;
            _curReport.Perigrafi = null;
            _curReport.Proepilegmeno = false;
            _curReport.ReportEngine = report.ReportEngine;

            IsCreatingNewReport = true;

            StateHasChanged();
        }

        private async Task OnEditFileWithTray(ReportListDto report)
        {
            // Both URLs embed the report Id, so the file opened for editing and the file saved
            // back refer to the same template; the upload is posted under the form field name
            // "files".
            var args = new EditFileWithTrayArgs()
            {
                dmsId = null,
                HtmlFormFieldName = "files",
                getFileUrl = $"/api/Reports/Download/{report.Id}",
                uploadFileUrl = $"/api/Reports/UploadFile/{report.Id}"
            };
            await FileUtils.EditFileWithTrayAsync(JsRuntime, args);
        }

        private async void OnDownloadReport(ReportListDto report)
        {
            await ReportsApiService.DownloadFile(report.Id);
        }

        /// <summary>
        /// Κάποιο αρχείο εκτυπωτικού που επέλεξε ο χρήστης έπρεπε να ανέβει και να αποθηκευτεί SERVER SIDE
        /// </summary>
        /// <param name="args"></param>
        /// <param name="report"></param>
        private async void OnUploadReport(InputFileChangeEventArgs args, ReportListDto report)
        {
            bool ok = true;
            // The extension is the text after the last dot: "ReportXk.mrt" gives "mrt", and a name
            // with no dot yields the whole name. The comparison is exact, so "ReportXk.MRT" gives
            // "MRT", which does not match.
            var fileNameArr = args.File.Name.Split(".");
            var extension = fileNameArr.LastOrDefault();
            // Stimulsoft templates must be .mrt files and OpenXml templates .docx files; any other
            // engine value passes without an extension check.
            if (report.ReportEngine == ReportEngineEnum.Stimulsoft && extension != "mrt")
            {
                ok = false;
                _toaster.Error($"Το αρχείο που επιλέξατε δεν είναι .mrt");
            }

            if (report.ReportEngine == ReportEngineEnum.OpenXml && extension != "docx")
            {
                ok = false;
                _toaster.Error($"Το αρχείο που επιλέξατε δεν είναι .docx");
            }

            // A rejected file is never opened or sent; the user has already seen the error toast.
            if (ok == false)
            {
                return;
            }

            // The browser file stream is limited to 512000 bytes; larger files make the read fail
            // instead of being sent.
            var fileContent = new TaldevelStreamContent()
            {
                FileName = args.File.Name,
                StreamContent = new System.Net.Http.StreamContent(args.File.OpenReadStream(512000))
            };

            var modelsResult = await ReportsApiService.Upload(report.Id, fileContent);

            // Only a successful result shows a toast; any other status returns silently and the
            // list is not reloaded.
            if (modelsResult.Status == MethodStatusCode.Success)
            {
                _toaster.Success(modelsResult.Message);
            }
        }

        private async void OnCreateReportSubmitted(ReportListDto report)
        {
            // The form is closed in every case; a null report means the user cancelled, so nothing
            // is created or reloaded.
            IsCreatingNewReport = false;

            if (report != null)
            {
                await ReportsApiService.CreateReportAsync(report);

                await LoadData();
            }
        }

        private async Task OnDelete()
        {
            // The delete call is sent only after the user confirms in the dialog.
            bool result = await Dialogs.ConfirmAsync("Είστε σίγουροι πως θέλετε να διαγράψετε το εκτυπωτικό;", "Διαγραφή");
            if (result && IdToDelete!=null)
            { 
                await ReportsApiService.Delete(IdToDelete.Value);

                IdToDelete = null;

                await LoadData();
            }
            else
            { 
                
                // Clearing on cancel as well means a later confirmation can never act on an Id
                // picked for an earlier, abandoned delete.
                IdToDelete = null;
            }
        }

        private void OnPerigrafiChanged(string value)
        {
            // Starts from the full list and first reapplies the stored key selection, so the two
            // filters combine. For example, with keys ["61"] and text "απόδ", only rows whose key
            // is 61 and whose Perigrafi contains that text remain.
            _filterModel.Perigrafi = null;
            ReportListFiltered = ReportList;
            if (_filterModel.ReportKeys != null && ReportList != null) ReportListFiltered = ReportList.Where(x => _filterModel.ReportKeys.Contains(x.ReportKey.ToString())).ToList();

            if (!string.IsNullOrEmpty(value))
            {
                _filterModel.Perigrafi = value;

                // The match is a case-insensitive substring test because both sides are
                // lower-cased; an empty value leaves only the key filter in effect.
                ReportListFiltered = ReportListFiltered.Select(x => x).Where(x => x.Perigrafi.ToLower().Contains(value.ToLower())).ToList();
            }

            StateHasChanged();
        }

        private void OnStatusFilterChanged(List<string> value)
        {
            // Mirrors OnPerigrafiChanged: it reapplies the stored description first, then narrows
            // by key. Keys are compared as strings against ReportKey.ToString(), so "21" matches
            // ReportKey 21.
            _filterModel.ReportKeys = null;
            ReportListFiltered = ReportList;
            if (!string.IsNullOrEmpty(_filterModel.Perigrafi) && ReportList != null) ReportListFiltered = ReportList.Where(x => x.Perigrafi.ToLower().Contains(_filterModel.Perigrafi.ToLower())).ToList();

            if (value != null && value.Count > 0)
            {
                // Copies the selected keys into a new list, so _filterModel does not share the
                // caller's list. LoadData passes _filterModel.ReportKeys itself here, and the copy
                // then replaces that list.
                _filterModel.ReportKeys = new List<string>();
                foreach (var item in value)
                {
                    _filterModel.ReportKeys.Add(item);
                }

                // With an empty or unloaded ReportList there is nothing to narrow, but the
                // selected keys are still stored for the next load.
                if (ReportList != null && ReportList.Any())
                {
                    ReportListFiltered = ReportListFiltered.Select(x => x).Where(x => value.Contains(x.ReportKey.ToString())).ToList();
                }
            }

            StateHasChanged();
        }

        /// <summary>
        /// Μηδενίζει όλα τα πεδία φίλτρων
        /// </summary>
        private void OnClearFilters()
        {
            // Replacing the model drops both the description and the key selection, and the grid
            // goes back to showing every loaded row.
            _filterModel = new FilterModel();
            ReportListFiltered = ReportList;
        }
    }
}

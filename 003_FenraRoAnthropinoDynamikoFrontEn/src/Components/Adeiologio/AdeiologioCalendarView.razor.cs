/*
 * A Blazor scheduler component shows leave cells (KeliAdeiasVm) for one employee over an inclusive
 * date range held in Apo and Eos. OnInitialized sets that range to the month containing StartDate
 * and builds a SubsetHandler whose callback is LoadAdeiologioCalendar. That method also runs on
 * every parameter set. LoadAdeiologioCalendar reads the employee from the SubsetRequest filters
 * and fetches through AitisiAdeiasHttpService, with the apo/eos filters replaced by the current
 * range. EditHandler stops the scheduler's own editing and raises OnAitisiSelected with a new or
 * existing request DTO, while DateChangedHandler recomputes the range for the current view before
 * reloading.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using Microsoft.AspNetCore.Components;
using Sotsera.Blazor.Toaster;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.DataSource;
using Telerik.FontIcons;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio
{
    public partial class AdeiologioCalendarView : ComponentBase, IHasSubsetHandler
    {
        [Parameter] public int? ErgazomenosId { get; set; }

        [Parameter] public EventCallback<AitisiAdeiasBaseDto> OnAitisiSelected { get; set; }

        public DateTime StartDate { get; set; } = DateTime.Now;
        public DateTime DayStart { get; set; } = new DateTime(2000, 1, 1, 0, 0, 0);
        public SchedulerView CurrView { get; set; } = SchedulerView.Month;

        [Parameter]
        public SubsetRequest SubsetRequest { get; set; }
        public SubsetHandler SubsetHandler { get; set; }

        [Inject] public AitisiAdeiasHttpService AitisiAdeiasHttpService { get; set; }

        [Inject] private IToaster _toaster {  get; set; }

        public AdeiologioDto AdeiologioDto { get; set; }
        public List<KeliAdeiasVm> KeliAdeiasVms { get; set; }
        public List<KeliResource> KeliResources { get; set; }

        /// <summary>
        /// Apo and Eos are sent to the server as yyyy-MM-dd strings, so only their date part
        /// matters.
        /// </summary>
        public DateTime Apo { get; set; }
        public DateTime Eos { get; set; }

        private bool IsLoading { get; set; }

        protected override void OnInitialized()
        {
            KeliResources = KeliAdeiasVm.GetResourceList();
            Apo = new DateTime(StartDate.Year, StartDate.Month, 1);
            // Eos is the last day of the month, e.g. a StartDate in February 2024 gives Apo
            // 2024-02-01 and Eos 2024-02-29.
            Eos = new DateTime(StartDate.Year, StartDate.Month, DateTime.DaysInMonth(StartDate.Year, StartDate.Month));

            SubsetHandler = new SubsetHandler(async () =>
            {
                await LoadAdeiologioCalendar();
            });
            StateHasChanged();
        }

        protected override async Task OnParametersSetAsync()
        {
            await LoadAdeiologioCalendar();
        }

        public async Task OnFilterChanged(PropertyFilter propertyFilter)
        {
            await SubsetHandler.OnFilterChanged(propertyFilter, SubsetRequest);
        }

        public async Task OnFiltersChanged(params PropertyFilter[] propertyFilters)
        {
            await SubsetHandler.OnFiltersChanged(SubsetRequest, propertyFilters);
        }

        public async Task LoadAdeiologioCalendar()
        {
            IsLoading = true;
            int? ergazomenosId = null;
            // The employee comes from the ergazomenosId filter in SubsetRequest, not from the
            // ErgazomenosId parameter.
            FilterHelper.ExtractFilterVal(SubsetRequest.Filters, "ergazomenosId", out ergazomenosId, false);

            // Without an employee filter no request is made, and an empty DTO leaves the calendar
            // with no cells.
            if (!ergazomenosId.HasValue)
            {
                AdeiologioDto = new AdeiologioDto()
                {
                    KeliAdeiasDtos = new List<KeliAdeiasDto>(),
                };
            }
            else
            {
                // A new request with a new filter list is built, so the filters of the bound
                // SubsetRequest are left unchanged; it asks for the first 100 entries.
                SubsetRequest subsetRequest = new SubsetRequest()
                {
                    Length = 100,
                    StartIndex = 0,
                    Sorts = SubsetRequest.Sorts,
                    FilterOperator = SubsetRequest.FilterOperator,
                    Filters = SubsetRequest.Filters.Where(f => f.PropertyName != "apo" && f.PropertyName != "eos").ToList(),
                };
                // Any earlier apo/eos filters were dropped above, so these two are the only date
                // filters sent.
                subsetRequest.Filters.Add(new PropertyFilter("apo", Apo.ToString("yyyy-MM-dd")));
                subsetRequest.Filters.Add(new PropertyFilter("eos", Eos.ToString("yyyy-MM-dd")));

                AdeiologioDto = await AitisiAdeiasHttpService.GetAdeiologio(subsetRequest);
            }

            KeliAdeiasVms = AdeiologioDto.KeliAdeiasDtos.Select(x => new KeliAdeiasVm(x)).ToList();
            IsLoading = false;
            StateHasChanged();
        }

        public async Task EditHandler(SchedulerEditEventArgs args)
        {
            // Cancelling keeps the scheduler from creating or changing the item itself; the parent
            // handles the request through OnAitisiSelected.
            args.IsCancelled = true;

            if (args.IsNew)
            {
                // A new request is raised only when the ErgazomenosId parameter is set; otherwise
                // clicking an empty slot does nothing.
                if (ErgazomenosId.HasValue)
                {
                    var aitisiAdeiasDto = new AitisiAdeiasDto
                    {
                        Id = 0,
                        ErgazomenosId = ErgazomenosId.Value,
                        CreationTime = DateTime.Now.Date,
                        DiastimataAdeias = new()
                        {
                            new AitisiAdeiasDiastimaDto
                            {
                                // The request starts at the clicked slot's start, with Diarkeia 1.
                                Apo = args.Start,
                                Diarkeia = 1,
                            },
                        },
                    };

                    await OnAitisiSelected.InvokeAsync(aitisiAdeiasDto);
                }
            }
            else
            {
                // Existing cells without an AitisiAdeiasId are ignored; otherwise only the Id is
                // passed on.
                if (((KeliAdeiasVm)args.Item).Dto.AitisiAdeiasId is int aitisiId)
                {
                    var aitisiAdeiasDto = new AitisiAdeiasDto
                    {
                        Id = aitisiId,
                    };

                    await OnAitisiSelected.InvokeAsync(aitisiAdeiasDto);
                }
            }
        }

        private async Task DateChangedHandler(DateTime currDate)
        {
            // The range is rebuilt from currDate for the current view.
            switch (CurrView)
            {
                case SchedulerView.Week:
                    // Adding 7 before the modulo keeps the offset non-negative, e.g. with Monday
                    // as first day and a Sunday currDate: (7 + (0 - 1)) % 7 = 6, so Apo is the
                    // Monday six days earlier and Eos the Sunday itself.
                    int weekOffset = (7 + (currDate.DayOfWeek - CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek)) % 7;
                    Apo = currDate.Date.AddDays(-weekOffset);
                    Eos = Apo.AddDays(6);
                    break;
                case SchedulerView.Day:
                    // In Day view Apo and Eos are the same date at midnight.
                    Apo = new DateTime(currDate.Year, currDate.Month, currDate.Day);
                    Eos = new DateTime(currDate.Year, currDate.Month, currDate.Day);
                    break;
                case SchedulerView.Month:
                    Apo = new DateTime(currDate.Year, currDate.Month, 1);
                    Eos = new DateTime(currDate.Year, currDate.Month, DateTime.DaysInMonth(currDate.Year, currDate.Month));
                    break;
            }

            // The reload is gated on the ErgazomenosId parameter, while LoadAdeiologioCalendar
            // itself checks the filter.
            if (ErgazomenosId.HasValue)
            {
                await LoadAdeiologioCalendar();
            }

            // StartDate is updated only after any reload has finished.
            StartDate = currDate;
        }
    }
}

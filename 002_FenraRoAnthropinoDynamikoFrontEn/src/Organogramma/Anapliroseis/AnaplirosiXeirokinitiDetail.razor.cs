/*
 * Blazor form component that edits one AnaplirosiDto and offers a list of placements fetched from
 * TopothetisiHttpService. The record is either loaded by AnaplirosiId or started fresh for
 * AnapliromeniThesiId. Initialization sets up the model first, then fetches the placements. Saving
 * sends the model back and passes the stored result to the parent through SaveCompleted.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Anapliroseis
{


    [Layout(typeof(MainLayout))]
    public partial class AnaplirosiXeirokinitiDetail : ComponentBase
    {
        [Inject]
        public AnaplirosiHttpService AnaplirosiHttpService { get; set; }

        [Inject]
        public TopothetisiHttpService TopothetisiHttpService { get; set; }


        [Parameter]
        public int? AnaplirosiId { get; set; }

        [Parameter]
        public int? AnaplirotisErgazomenosId { get; set; }

        [Parameter]
        public int? AnapliromeniThesiId { get; set; }

        [Parameter]
        public EventCallback<AnaplirosiDto> SaveCompleted { get; set; }

        /// <summary>
        /// Stays null when neither AnaplirosiId nor AnapliromeniThesiId is supplied.
        /// </summary>
        public AnaplirosiDto Model { get; set; }
        public bool IsLoading { get; set; }

        public Subset<TopothetisiDto> TopothetiseisSubset { get; set; }

        public SubsetRequest SubsetRequestTopothetisi { get; set; } = new SubsetRequest()
        {
            StartIndex = 0,
            Length = 9999,
            FilterOperator = FilterOperator.Or,
            Filters = new List<PropertyFilter>()
            {
                new PropertyFilter("Onoma", ""),
                new PropertyFilter("Eponimo", ""),
                new PropertyFilter("Afm", "")
            },
            Sorts = new List<PropertySort>()
        };


        protected override async Task OnInitializedAsync()
        {

            // AnaplirosiId takes precedence: when both ids are given, the existing record is
            // loaded and AnapliromeniThesiId is not used.
            if (AnaplirosiId.HasValue)
            {
                IsLoading = true;
                var response = await this.AnaplirosiHttpService.GetById(AnaplirosiId.Value);
                this.Model = response;
                IsLoading = false;
            }
            else if (AnapliromeniThesiId.HasValue)
            {
                this.Model = new AnaplirosiDto() { AnapliromeniThesiId = AnapliromeniThesiId.Value };
            }

            await _createErgazomenoiList();
        }

        private async Task _createErgazomenoiList()
        {
            // Replaces the request built at field initialization, so its Onoma, Eponimo and Afm
            // filters are dropped and only the two flag filters set next apply; Length 9999 caps
            // the rows returned.
            SubsetRequestTopothetisi = new SubsetRequest() { StartIndex = 0, Length = 9999 };
            FilterHelper.SetFilter(SubsetRequestTopothetisi, "isActive", "True");
            FilterHelper.SetFilter(SubsetRequestTopothetisi, "syndesiMeOrganogramma", "True");

            TopothetiseisSubset = await this.TopothetisiHttpService.GetFullSubset(SubsetRequestTopothetisi);
        }





        private async Task OnSaveClicked()
        {
            AnaplirosiDto savedModel = null;

            // An Id of 0 or less is treated as a new record and goes to Create; a positive Id goes
            // to Update.
            if (Model.Id > 0)
            {
                savedModel = await this.AnaplirosiHttpService.Update(this.Model);

            }
            else
            {
                savedModel = await this.AnaplirosiHttpService.Create(this.Model);
            }

            // A null result leaves Model as edited and skips SaveCompleted; otherwise the returned
            // copy replaces Model before the parent is notified with it.
            if (savedModel != null)
            {
                this.Model = savedModel;
                await this.SaveCompleted.InvokeAsync(this.Model);
            }
        }

    }



}

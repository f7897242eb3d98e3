/*
 * Blazor component that edits one entaksi record for an employee. On initialization it loads the
 * record by id, or starts a new one tied to ErgazomenosId. It also fetches the tropoi list and the
 * linked documents unless the parent already supplied them. Saving creates or updates through the
 * HTTP service, keeps the returned Model, and reloads the documents. Deleting removes the record
 * and then notifies the parent through OnItemDeleted. IsLoading is set around each of these async
 * steps.
 */
#nullable disable
using System.Collections.Generic;
using System;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Json;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components.Web;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.EntaksiApochorisi
{
    [Authorize]
    [Layout(typeof(LayoutChooser))]
    public partial class EntaksiDetail : ComponentBase
    {
        [Inject] public ErgazomenosEntaksiHttpService ErgazomenosEntaksiHttpService { get; set; }
        [Inject] public ErgazomenoiEggrafaHttpService ErgazomenoiEggrafaHttpService { get; set; }
        [Inject] public PairsProsopikoHttpService PairsHttpService { get; set; }
        [Inject] public NavigationManager NavigationManager { get; set; }
        /// <summary>
        /// Null or a value of 0 or less means a new record. After a save it holds the id the
        /// service returned.
        /// </summary>
        [Parameter] public int? EntaksiId { get; set; }
        [Parameter] public int ErgazomenosId { get; set; }
        [Parameter] public List<ErgazomenosEggrafoListDto> EggrafaEntaksis { get; set; }
        [Parameter] public EventCallback OnItemDeleted { get; set; }
        [Parameter] public EventCallback<List<ErgazomenosEggrafoListDto>> OnEggrafaErgazomenouChange { get; set; }

        public ErgazomenosEntaksiDto Model { get; set; }
        [Parameter] public List<Pair<int, string>> TropoiEntaksis { get; set; } = null;
        public bool IsLoading { get; set; } = false;
        public bool IsDeleteDialogOpen { get; set; } = false;

        protected override async Task OnInitializedAsync()
        {
            this.IsLoading = true;
            StateHasChanged();
            // For example, EntaksiId 7 fetches record 7, while null or 0 builds an empty DTO that
            // carries only the employee id.
            if (EntaksiId.HasValue && EntaksiId.Value > 0) {
                this.Model = await ErgazomenosEntaksiHttpService.GetById(EntaksiId.Value);
            }
            else {
                this.Model = new ErgazomenosEntaksiDto(){
                    ErgazomenosId = this.ErgazomenosId
                };
            }
            // The tropoi list is fetched only when the parent did not pass it in.
            if (this.TropoiEntaksis == null) {
                this.TropoiEntaksis = await PairsHttpService.GetTropousEntaksis();
            }
            // Documents supplied by the parent are kept. For a new record with a null EntaksiId,
            // the loader returns early and the list stays null.
            if (this.EggrafaEntaksis == null) {
                await _LoadEggrafaEntaksis();
            }
            this.IsLoading = false;
            StateHasChanged();
        }

        public async Task OnSaveClicked()
        {
            IsLoading = true;
            StateHasChanged();
            // A Model with Id 0 goes to Create. A positive Id goes to Update.
            if (Model.Id > 0) {
                Model = await ErgazomenosEntaksiHttpService.Update(Model);
            }
            else {
                Model = await ErgazomenosEntaksiHttpService.Create(Model);
            }
            // The returned id is copied so _LoadEggrafaEntaksis can filter on it. Without this, a
            // newly created record would load no documents.
            this.EntaksiId = Model.Id;
            await _LoadEggrafaEntaksis();
            IsLoading = false;
            StateHasChanged();
        }

        public async Task OnDeleteClicked()
        {
            this.IsLoading = true;
            // No StateHasChanged call is made here. The parent reacts through OnItemDeleted once
            // the delete call completes.
            await ErgazomenosEntaksiHttpService.Delete(Model.Id);
            this.IsLoading = false;
            await OnItemDeleted.InvokeAsync();
        }

        private async Task _LoadEggrafaEntaksis()
        {
            if (!EntaksiId.HasValue) {
                return;
            }
            // Requests the first 100 documents sorted by CreationTime. They are filtered to this
            // employee, the Entaksi domain type, and this record's id.
            var ret = await ErgazomenoiEggrafaHttpService.GetEggrafaErgazomenouSubset(new SubsetRequest() {
                StartIndex = 0,
                Length = 100,
                Sorts = new List<PropertySort>(){
                    new PropertySort("CreationTime", true),
                },
                Filters = new List<PropertyFilter>{
                    new PropertyFilter("ErgazomenosId", ErgazomenosId.ToString()),
                    new PropertyFilter("DmsDomainType", ProsopikoDmsDomainTypes.Entaksi.Name),
                    new PropertyFilter("DmsDomainTypeId", EntaksiId.Value.ToString()),
                }
            });
            // A null response or null Data leaves an empty list rather than null.
            this.EggrafaEntaksis = ret?.Data?.ToList() ?? new List<ErgazomenosEggrafoListDto>();
            
        }
    }
}

/*
 * Base for a paged list of AitisiAdeias rows that fetches each page through
 * AitisiAdeiasHttpService, can limit rows to one ErgazomenosId, and hands a clicked row to the
 * parent through OnAitisiSelected. Deletion takes two steps: OnDeleteClicked fetches the delete
 * dependencies and records the pending id, then DeleteAitisiAdeias deletes it, clears that state
 * and reloads the grid. Two small holder classes for navigation and totals follow.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using Microsoft.AspNetCore.Components;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using FenraRo.AnthropinoDynamiko.Utilities;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio;
    
    public abstract class AdeiologioListBase : BaseList<AitisiAdeiasListDto>
    {
        [Parameter] public EventCallback<AitisiAdeiasBaseDto> OnAitisiSelected { get; set; }
        [Parameter] public EventCallback<object> OnComponentInitialized { get; set; }
        [Parameter] public bool ShowOnlyEgkekrimenes { get; set; }
        [Parameter] public int? ErgazomenosId { get; set; }

        [Inject] public AitisiAdeiasHttpService _aitisiAdeiasHttpService { get; set; }
        [Inject] public IProsopikoAppStateService _appStateSrv { get; set; }
        [Inject] public PairsProsopikoHttpService _pairsHttpService { get; set; }

        public AitisiAdeiasListDto AitisiAdeias { get; set; }
        public int? IdToDelete { get; set; }
        public AitisiAdeiasDeleteDependenciesResponse? DeleteAitisiArgs { get; set; }
        public List<Pair<int, string>> KatastaseisPairs { get; set; }

        protected override async Task OnInitializedAsync()
        {
            InitialTryGetStoredFiltersState = false;
            // With ErgazomenosId 7 the initial filter becomes ErgazomenoiIds = "7"; with null, no
            // initial filter is set here.
            if (ErgazomenosId is not null)
            {
                //Only show Adeies for specific ergazomenos
                InitialFilters = new() { new PropertyFilter("ErgazomenoiIds", ErgazomenosId.Value.ToString()) };
            }

            InitialSorts = new() { new PropertySort("CreationTime", true) };

            // The KatastasiAitisis pairs are loaded before the parent is signalled, so they are
            // ready when OnComponentInitialized runs.
            KatastaseisPairs = await _pairsHttpService.GetEnumPairs("KatastasiAitisis");
            if (OnComponentInitialized.HasDelegate)
                await OnComponentInitialized.InvokeAsync();
        }

        public override async Task LoadSubset()
        {
                // Replaces Subset with whatever the service returns for the current SubsetRequest.
                Subset = await _aitisiAdeiasHttpService.GetAdeiesListSubset(SubsetRequest);
        }

        public async Task OnEditClicked(AitisiAdeiasListDto itm)
        {
            if (OnAitisiSelected.HasDelegate)
                await OnAitisiSelected.InvokeAsync(itm);
        }

        /// <summary>
        /// Only stages the deletion; DeleteAitisiAdeias later acts on the IdToDelete and
        /// DeleteAitisiArgs set here.
        /// </summary>
        public async Task OnDeleteClicked(AitisiAdeiasListDto itm)
        {
            if (itm is not null)
            {
                var args = await _aitisiAdeiasHttpService.GetAitisiAdeiasDeletionArgs(new AitisiAdeiasDeleteDependenciesRequest
                {
                    AitisiAdeiasId = itm.Id
                });
                DeleteAitisiArgs = args;
            }

            IdToDelete = itm.Id;
        }

        public async Task DeleteAitisiAdeias()
        {

            // Does nothing unless OnDeleteClicked has staged an id.
            if (IdToDelete.HasValue)
            {
                await _aitisiAdeiasHttpService.Delete(IdToDelete.Value);

                this.OnAitisiAdeiasDeleted();
            }
        }

        /// <summary>
        /// Clearing both values means a repeat DeleteAitisiAdeias call does nothing until another
        /// row is staged.
        /// </summary>
        public void OnAitisiAdeiasDeleted()
        {
            IdToDelete = null;
            DeleteAitisiArgs = null;

            ReloadGridData();
        }
    }

    public class AitisiAdeiasNavigationParams
    {
        public int? ErgazomenosId { get; set; }
        public DateTime? Date { get; set; }
        public bool? Oligoori { get; set; }
    }

    public class AnarrotikesInfo
    {
        /// <summary>
        /// Starts hidden with both day totals at zero until a caller sets them.
        /// </summary>
        public bool IsInfoVisible { get; set; } = false;
        public int SynoloImeronAll { get; set; } = 0;
        public int SynoloImeronEtous { get; set; } = 0;
    }

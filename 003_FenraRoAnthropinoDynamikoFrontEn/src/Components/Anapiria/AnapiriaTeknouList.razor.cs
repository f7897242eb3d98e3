/*
 * A grid component for the MelosAnapiriaDto records of one member, identified by MelosId, built on
 * BaseList. LoadSubset fetches the records through AnapiriaMelousHttpService, filtered by MelosId.
 * It then sends two values to the parent through callbacks: the row count and a percentage picked
 * from the records. The grid's create, update and delete handlers call the same service and then
 * reload the grid. A create is refused with a toaster error when its Eos is empty and an
 * open-ended record already exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web.Virtualization;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Microsoft.JSInterop;
using Sotsera.Blazor.Toaster;

using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;

using FenraRo.Core;
using FenraRo.AnthropinoDynamiko.FrontEnd;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Eggrafa;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Anapiria {
    [Layout(typeof(LayoutChooser))]
    public partial class AnapiriaTeknouList : BaseList<MelosAnapiriaDto> {


        [Parameter]
        public int MelosId { get; set; }

        [Parameter]
        public int ErgazomenosId { get; set; }

        [Parameter]
        public EventCallback<List<ErgazomenosEggrafoListDto>> OnEggrafaErgazomenouChanged { get; set; }

        [Parameter]
        public List<ErgazomenosEggrafoListDto> Eggrafa { 
            // Reads return null. The setter keeps only documents whose DmsDomainType equals
            // ProsopikoDmsDomainTypes.AnapiriaMelous.Name and stores them in
            // EggrafaAnapiriasTeknou.
            get { return null; }  
            set { 
                EggrafaAnapiriasTeknou = value.Where(e => e.DmsDomainType == ProsopikoDmsDomainTypes.AnapiriaMelous.Name).ToList();

            } 
        }

        public List<ErgazomenosEggrafoListDto> EggrafaAnapiriasTeknou { get; set; }

        [Parameter]

        public EventCallback<int> OnSubsetLengthChanged { get; set; }

        [Parameter]
        public EventCallback<decimal> PosostoEnergisAnapiriasCalc { get; set; }


        [Inject]
        public AnapiriaMelousHttpService AnapiriaMelousHttpService { get; set; }

        [Inject]
        public IToaster Toaster { get; set; } 

        public override async Task LoadSubset() {

            // The MelosId filter is added to SubsetRequest before the fetch, so the result holds
            // only this member's rows.
            SubsetRequest.Filters.Add(new PropertyFilter("MelosId", MelosId.ToString()));
            Subset = await AnapiriaMelousHttpService.GetFullSubset(SubsetRequest);
            await OnSubsetLengthChanged.InvokeAsync(Subset.Data.Length);
            // A record with a null Eos wins, and its PosostoAnapirias is used. Otherwise the
            // record with the latest Eos that is not yet past is used. If no record matches either
            // rule, the result is 0. Example: Eos last year at 30, next month at 50 and next year
            // at 70 gives 70. Adding an open-ended record at 40 gives 40.
            var posostoEnergisAnapiriasCalc = Subset.Data.Where(at => at.Eos == null).FirstOrDefault() != null ? Subset.Data.Where(at => at.Eos == null).Select(at => at.PosostoAnapirias).FirstOrDefault() : Subset.Data.Where(at=> at.Eos >= DateTime.Now).OrderByDescending(at => at.Eos).Select(at => at.PosostoAnapirias).FirstOrDefault();
            await PosostoEnergisAnapiriasCalc.InvokeAsync(posostoEnergisAnapiriasCalc);
        }

        public async Task OnUpdateItem(GridCommandEventArgs args) {
            var melosAnapiriaDto = (MelosAnapiriaDto)args.Item;
            await AnapiriaMelousHttpService.Update(melosAnapiriaDto);
            // Reloading after the service call makes the grid show the stored state.
            ReloadGridData();
        }

        public async Task OnDeleteItem(GridCommandEventArgs args) {
            var melosAnapiriaDto = (MelosAnapiriaDto)args.Item;
            await AnapiriaMelousHttpService.Delete(melosAnapiriaDto.Id);
            ReloadGridData();
        }

        public async Task OnCreateItem(GridCommandEventArgs args) {

            var melosAnapiriaDto = (MelosAnapiriaDto)args.Item;

            if (_checkIfDiastimaAnapiriasIsValid(melosAnapiriaDto.Eos)) { 
                // The owning MelosId is set before saving, so the new row falls under this list's
                // filter.
                melosAnapiriaDto.MelosId = MelosId;
                await AnapiriaMelousHttpService.Create(melosAnapiriaDto);
                ReloadGridData();
            } else{
                Toaster.Error($"Υπάρχει ήδη αναπηρία με κενό το Έως");
            }
        }

        /// <summary>
        /// This reads Subset as last loaded. Only an empty Eos is checked, and it is rejected when
        /// a loaded row also has an empty Eos. Any dated Eos passes.
        /// </summary>
        private bool _checkIfDiastimaAnapiriasIsValid(DateTime? eos) {
            // 1. ελέγχω να μην έχει ο τρέχον ανάπηρος ανοικτό διάστημα αναπηρίας (χωρίς σύστημα ελέγχου για αλληλοκάλυψη διαστημάτων αναπηρίας)
            if (eos == null) { 
                if (Subset.Data.Where(at => at.Eos == null).Count() > 0)
                    return false;
                else
                    return true;
            }

            return true;
        }
    }
}

/*
 * A Blazor component that loads, edits and saves the payroll items of one employee contract for a
 * chosen payroll type and reference date. On start it sets the reference date and loads the
 * non-retroactive payroll types and the print descriptions. With a state service it picks a
 * payroll type and a contract and loads items through OnSymvasisChanged; without one it loads only
 * from the passed ids. StoicheiaMisthodisias is the shared working list: inserts add rows with
 * negative ids, deletes remove rows and record their ids in DeletedIds, and OnSaveClicked sends
 * both and replaces the list with the server's sorted reply. Changing contract, payroll type or
 * date clears the list and reloads it only when the needed selections exist.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor;
using FenraRo.AnthropinoDynamiko.DataModel;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Ergazomenoi
{
    [Layout(typeof(LayoutChooser))]

    public partial class ErgazomenosStoixeiaMisthodosias : ComponentBase
    {
        /// <summary>
        /// The working list of payroll items shown to the user. Loads and saves keep it in the
        /// order of SortedStoicheiaByDefaultSort, but rows added by InsertSelectedStoicheia are
        /// appended unsorted until the next load or save.
        /// </summary>
        public List<SymvasiStoicheioMisthodosiasListDto> StoicheiaMisthodisias { get; set; } = new List<SymvasiStoicheioMisthodosiasListDto>();
        /// <summary>
        /// Source of temporary ids for inserted rows. It starts at -1 and only decreases, so
        /// inserted ids stay unique and negative and cannot clash with ids already loaded.
        /// </summary>
        public int IdForNewEggrafes { get; set; } = -1;
        [Inject] public SymvasiStoicheiaMisthodosiasHttpService SymvasiStoicheiaMisthodosiasHttpService { get; set; }
        /// <summary>
        /// Maps contract id to the dropdown label built by getComboSymvaseisPairs.
        /// </summary>
        public Dictionary<int, string> SymvaseisPairs { get; set; } = new Dictionary<int, string>();
        [Inject] public EidosMisthodosiasHttpService EidosMisthodosiasHttpService { get; set; }
        [Inject] public YpologismosMisthodosiasHttpService YpologismosMisthodosiasHttpservice { get; set; }
        [Inject] public DaneioHttpService DaneioHttpService { get; set; }
        [Inject] public PairsMisthodosiaHttpService PairsMisthodosiaHttpService { get; set; }
        [Parameter] public MisthodosiaSymvaseisStateService SymvaseisStateService { get; set; }
        [Parameter] public int? SelectedSymvasiId { get; set; }
        [Parameter] public int? SelectedEidosMisthodosiasId { get; set; }
        [Parameter] public DateTime? ImerominiaLiksisErgazomenou { get; set; }
        [Parameter] public DateTime? ImerominiaAnaforas { get; set; }
        
        public SymvasiMisthodosiasMePeriferiakousDto SelectedSymvasi { get; set; }

        public bool IsAddMoreStoicheiaOpen { get; set; } = false;
        public bool Ypologismeno { get; set; } = false;
        /// <summary>
        /// The selected contract's type, set only inside OnSymvasisChanged when a contract id is
        /// given. OnSaveClicked and OnEidosMisthodosiasChanged use it as proof that a contract is
        /// selected.
        /// </summary>
        public int? SelectedEidosSymvasisId { get; set; } = null;
        public List<EidosMisthodosiasListDto> EidiMisthodosias { get; set; }
        public List<Pair<int, string>> Daneia { get; set; }
        /// <summary>
        /// Ids of removed rows, sent with the next save so the server can delete them.
        /// </summary>
        public List<int> DeletedIds { get; set; } = new List<int>();
        public List<Pair<int, string>> PerigrafesEktyposis { get; set; }
        /// <summary>
        /// Built by OnCalcOnDateAnaforas for the quick calculation modal.
        /// </summary>
        public QuickProxeirosYpologismosMisthodosiasRequestDto ProxeirosYpologismosMisthodosiasRequest { get; set; }
        public bool IsProxeirosYpologismosModalOpen { get; set; } = false;
        public bool IsAntigrafiStoicheionModalOpen { get; set; } = false;


        protected override async Task OnInitializedAsync()
        {
            // The reference date defaults to today. An employee end date earlier than today
            // replaces it, so a departed employee's items are read as of the day they left.
            ImerominiaAnaforas = DateTime.Now.Date;
            if (ImerominiaLiksisErgazomenou.HasValue)
            {
                if (ImerominiaLiksisErgazomenou.Value < DateTime.Now.Date)
                {
                    ImerominiaAnaforas = ImerominiaLiksisErgazomenou.Value;
                }
            }

            //get eidos Misthodosias
            var eidosMisthodosiasRequest = new SubsetRequest
            {
                Length = 100,
                Filters = new List<PropertyFilter>(),
                Sorts = new List<PropertySort>()
            };

            // Asks for a subset of length 100 with empty filters and sorts.
            var eidiMisthodosiasSubset= await EidosMisthodosiasHttpService.GetListSubset(eidosMisthodosiasRequest);
            PerigrafesEktyposis = await PairsMisthodosiaHttpService.GetStoicheiaMisthodosiasEktyposisAsync();
            // Retroactive payroll types are dropped, so they can never be offered or chosen as the
            // default.
            EidiMisthodosias =
                eidiMisthodosiasSubset.Data.Where(em => !em.EinaiAnadromiko).ToList();

            // Without the state service there is no contract list to choose from, so only the
            // directly passed ids are used (else branch).
            if(SymvaseisStateService != null)
            {
                if(!SelectedEidosMisthodosiasId.HasValue)
                {
                    // With no payroll type passed in, the default payroll type of the last active
                    // contract's type is used. Otherwise (or while the employee has no active contract)
                    // the smallest id among the non-retroactive types is used (none while there are none).
                    SelectedEidosMisthodosiasId = SymvaseisStateService.TeleutaiaEnergiSymvasi?.EidosSymvasisDefaultEidosMisthodosiasId ??
                                                  EidiMisthodosias.Min(x => (int?)x.Id);
                }

                // The contract dropdown and the loan list are filled only when the state service
                // holds at least one contract.
                if(SymvaseisStateService.Symvaseis!=null && SymvaseisStateService?.Symvaseis.Count() > 0)
                {
                    //gemizoume to dropwdown me olis tis symvasis gia na m[oroume na epileksoume
                    SymvaseisPairs = getComboSymvaseisPairs(SymvaseisStateService.Symvaseis.ToList());
                    //an den mas dothike symvasi san parametros
                    if (!SelectedSymvasiId.HasValue)
                    {
                        //pairnoume tin energi symvasi (xwris imerominia lixis)
                        SelectedSymvasi = SymvaseisStateService.Symvaseis
                            .Where(x => !x.Eos.HasValue)
                            .FirstOrDefault();

                        //an den yparxei energi symvasi
                        //pairnoyme tin teleutaia ws pros tin imerominia lixis
                        if (SelectedSymvasi == null)
                        {
                            // This is reached only when every contract has an end date, because
                            // the query above found none without one. Eos.Value therefore exists
                            // for each contract, and the contract with the latest end date is
                            // chosen.
                            SelectedSymvasi =
                                (SymvaseisStateService.Symvaseis.OrderByDescending(x => x.Eos.Value)?.FirstOrDefault());
                        }

                    }

                    //epilegoume sto dropdown tin symvasi i tin poio prosfati
                    //i autin pou mas dothike san parametros
                    await OnSymvasisChanged(SelectedSymvasi?.Id ?? SelectedSymvasiId);

                    // This must run after OnSymvasisChanged, because
                    // getDaneiaErgazomenouPairsAsync reads SelectedSymvasi.ErgazomenosId, which
                    // that call sets.
                    this.Daneia = await getDaneiaErgazomenouPairsAsync();
                    
                }
            }
            else
            {
                //xwris state service fortonoume ta stoicheia mono
                //an mas dothikan symvasi kai eidos misthodosias
                if (SelectedSymvasiId.HasValue && SelectedEidosMisthodosiasId.HasValue)
                {
                    // OnSymvasisChanged cannot be used here because it reads
                    // SymvaseisStateService.Symvaseis, so the items are loaded directly.
                    await LoadStoicheiaMisthosodiasSymvasis(SelectedSymvasiId.Value, SelectedEidosMisthodosiasId.Value, ImerominiaAnaforas);
                }
            }
        }
        /// <summary>
        /// Builds dropdown labels from the contract type description plus the earliest start date
        /// among the contract's items. A contract whose earliest item starts on the 3rd of March of
        /// some year gets the label "&lt;type&gt; - Από:03/03/&lt;year&gt;". For a repeated
        /// contract id, only its first occurrence is kept.
        /// </summary>
        private Dictionary<int, string> getComboSymvaseisPairs(List<SymvasiMisthodosiasMePeriferiakousDto> symvaseis)
        {
            Dictionary<int, string> pairs = new Dictionary<int, string>();
            foreach (var symf in symvaseis)
            {
                if (!pairs.ContainsKey(symf.Id))
                {
                    // A contract with no items yields null here, and its label is the type
                    // description alone.
                    var imerominiaApoStoicheion = symf.StoicheiaSymvasis.OrderBy(x => x.Apo).FirstOrDefault()?.Apo;

                    var text = symf.EidosSymvasisPerigrafi +
                               (imerominiaApoStoicheion.HasValue
                                   ? " - Από:" + imerominiaApoStoicheion.Value.ToString("dd/MM/yyyy")
                                   : "");

                    pairs.Add(symf.Id, text);
                }
            }

            return pairs;
        }

        private async Task<List<Pair<int,string>>> getDaneiaErgazomenouPairsAsync()
        {
            // Depends on SelectedSymvasi being set, so it is only called after a contract has been
            // selected.
            return await DaneioHttpService.GetDaneiaErgazomenouPairs(SelectedSymvasi.ErgazomenosId);
        }

        /// <summary>
        /// Replaces the working list with the server's items for the contract, payroll type and
        /// date, sorted, then asks Blazor to re-render.
        /// </summary>
        public async Task LoadStoicheiaMisthosodiasSymvasis(int symvasiId, int eidosmithodosiasId,DateTime? imerominiaYpologismou)
        {
            StoicheiaMisthodisias =
                SortedStoicheiaByDefaultSort(
                    await SymvasiStoicheiaMisthodosiasHttpService.GetStoicheiaMisthodosiasBySymvasiIdAndEidosIdAsync(symvasiId,
                        eidosmithodosiasId, imerominiaYpologismou));

            StateHasChanged();
        }

        public async Task OnSaveClicked()
        {
            if(SelectedEidosMisthodosiasId.HasValue && SelectedEidosSymvasisId.HasValue)
                //ypoxreotiko einai na einai epilegmeni symvasi
                //gia ayto den to eksetazoume sto if
            {
                // A cleared date picker falls back to today, so the request always carries a date.
                if (!ImerominiaAnaforas.HasValue)
                {
                    ImerominiaAnaforas = DateTime.Now.Date;
                }

                // SelectedSymvasiId.Value is present here, because SelectedEidosSymvasisId gets a
                // value only in the branch of OnSymvasisChanged that also sets SelectedSymvasiId.
                var symvasiStoicheioMisthodosiasEditRequestDto = new SymvasiStoicheioMisthodosiasEditRequestDto
                {
                    ImerominiaAnaforas = ImerominiaAnaforas.Value,
                    SymvasiId = SelectedSymvasiId.Value,
                    SymvasiStoicheioMisthodosiasDtos = new List<SymvasiStoicheioMisthodosiasDto>(),
                    DeletedIds = DeletedIds,
                    EidosMisthodosiasId = SelectedEidosMisthodosiasId.Value
                    
                };

                foreach (var item in StoicheiaMisthodisias)
                {
                    // Rows added by InsertSelectedStoicheia carry negative temporary ids. They are
                    // sent with id 0, which separates them from rows that already exist.
                    if (item.Id < 0)
                    {
                        item.Id = 0;
                    }

                    symvasiStoicheioMisthodosiasEditRequestDto.SymvasiStoicheioMisthodosiasDtos.Add(item);
                    
                }

                // The server's reply replaces the whole list, so the new rows get their real ids
                // and the list is re-sorted.
                StoicheiaMisthodisias =
                    SortedStoicheiaByDefaultSort(
                        await SymvasiStoicheiaMisthodosiasHttpService.UpdateStoicheiaMisthodosiasAsync(symvasiStoicheioMisthodosiasEditRequestDto));
                
                StateHasChanged();

            }
        }

        /// <summary>
        /// Sort order: group type first. Groups that have a group code come before groups without
        /// one (descending on HasValue puts true first), then group code, then group display code.
        /// Within those, items without a code come before items with one (ascending puts false
        /// first), then item code, then display order.
        /// </summary>
        private List<SymvasiStoicheioMisthodosiasListDto> SortedStoicheiaByDefaultSort(List<SymvasiStoicheioMisthodosiasListDto> lst)
        {
            return lst.OrderBy(x => x.TyposOmadasStoicheiouMisthodosias)
                .ThenByDescending(x => x.OmadaKodikosTaldevel.HasValue)
                .ThenBy(x => x.OmadaKodikosTaldevel)
                .ThenBy(x => x.OmadaKodikosEmfanisis)
                .ThenBy(x => x.KodikosTaldevel.HasValue)
                .ThenBy(x => x.KodikosTaldevel)
                .ThenBy(x => x.AAEmfanisis)
                .ToList();
        }

        public async Task InsertSelectedStoicheia(List<EidosSymvasisStoicheioMisthodosiasListDto> lstSelected)
        {
            // Requires a selected contract. The server turns the chosen contract-type item ids
            // into contract payroll rows, which are not yet saved.
            var symvasiStoicheioMisthodosiasDtoRequest = new CreateSymvasiStoicheioMisthodosiasListRequest()
            {
                SymvasiId = SelectedSymvasiId.Value,
                EidosSymvasisStoiceioMisthodosiasIds = lstSelected
                    .Select(x => x.Id).ToList()

            };

            var lstInsertedStoicheia =
                await SymvasiStoicheiaMisthodosiasHttpService.GetSymvasiStoicheioMisthodosiasListDtosForInsertAsync(
                    symvasiStoicheioMisthodosiasDtoRequest);

            //dinoume monadika arnitika Id stis nees eggrafes
            //gia na xwrizoun apo tis yparxouses
            foreach (var item in lstInsertedStoicheia)
            {
                // With the counter at -3 and two returned rows, the rows get -3 and -4 and the
                // counter ends at -5.
                item.Id = IdForNewEggrafes;
                IdForNewEggrafes--;
            }

            StoicheiaMisthodisias.AddRange(lstInsertedStoicheia);
            // Closes the add-items dialog after the rows are appended.
            IsAddMoreStoicheiaOpen = false;
            StateHasChanged();
        }


        /// <summary>
        /// All selection state is cleared first, so a null id (the combo's clear button) leaves no
        /// contract selected and an empty list.
        /// </summary>
        public async Task OnSymvasisChanged(int? symvId)
        {
            //mollis allaxei o combo tis symvasis
            //fortonoume ta stoicheia misthodosias
            //tis antistoixis symvasis

            StoicheiaMisthodisias = new List<SymvasiStoicheioMisthodosiasListDto>();
            //null an kano click sto x tou combo

            SelectedEidosSymvasisId = null;
            SelectedSymvasi = null;
            SelectedSymvasiId = null;
            
            if (symvId.HasValue)
            {
                SelectedSymvasiId = symvId.Value;
                // An id that matches no contract leaves SelectedSymvasi and
                // SelectedEidosSymvasisId null, which then blocks saving.
                SelectedSymvasi = SymvaseisStateService.Symvaseis.Where(x => x.Id == SelectedSymvasiId.Value)
                    .FirstOrDefault();

                SelectedEidosSymvasisId = SelectedSymvasi?.EidosSymvasisId;

                //an exoume epilegmeno kai to eidos misthodosias
                if (SelectedEidosMisthodosiasId.HasValue)
                {
                    // Items load only when a payroll type is also chosen; otherwise the empty list
                    // is just re-rendered.
                    await LoadStoicheiaMisthosodiasSymvasis(
                        SelectedSymvasiId.Value,
                        SelectedEidosMisthodosiasId.Value,
                        ImerominiaAnaforas);
                }
                else
                {
                    StateHasChanged();
                }

            }
            else
            {
                StateHasChanged();
            }
            
        }

        public async Task OnEidosMisthodosiasChanged(int? id)
        {
            // The list is cleared before the checks below, so with no contract or contract type it
            // stays empty instead of showing items of the previous payroll type.
            StoicheiaMisthodisias = new List<SymvasiStoicheioMisthodosiasListDto>();
            
            SelectedEidosMisthodosiasId = id;
            
            //exoume epilegmeni tin Symvasi & Eidos Misthodosias
            if (SelectedSymvasiId.HasValue)
            {
                if (SelectedEidosSymvasisId.HasValue && SelectedEidosMisthodosiasId.HasValue)
                {
                    await LoadStoicheiaMisthosodiasSymvasis(
                        SelectedSymvasiId.Value,
                        SelectedEidosMisthodosiasId.Value,
                        ImerominiaAnaforas);

                    StateHasChanged();
                }
            }
        }

        /// <summary>
        /// Removes one row by id and records the id for the next save. The id is recorded even when
        /// no row with it is in the list, and a repeated id is recorded only once.
        /// </summary>
        public void DeleteStoicheioClicked(int id)
        {
            if (DeletedIds == null)
            {
                DeletedIds=new List<int>();
            }

            if (!DeletedIds.Contains(id))
            {
                DeletedIds.Add(id);
            }
            
            
            var itemInList = StoicheiaMisthodisias.Where(x => x.Id == id).FirstOrDefault();
            if (itemInList != null)
            {
                StoicheiaMisthodisias.Remove(itemInList);
            }
        }

        public void OnDeleteAllClicked()
        {
            // Bulk delete is allowed only in the state service mode.
            if (SymvaseisStateService == null)
            {
                return;
            }
            
            if (DeletedIds == null)
            {
                DeletedIds = new List<int>();
            }

            //iteration panw se antigrafo!!!
            foreach (var item in StoicheiaMisthodisias.Where(sm => sm.Id.HasValue && !sm.ApoProtypoMisthodosias).ToList())
            {
                if (!DeletedIds.Contains(item.Id.Value))
                {
                    DeletedIds.Add(item.Id.Value);
                }
                StoicheiaMisthodisias.Remove(item);
            }
            
            StateHasChanged();
        }

        public async Task OnDateAnaforasChanged()
        {
            // A new date invalidates any earlier calculation result.
            Ypologismeno = false;
            if(SelectedEidosMisthodosiasId.HasValue)
            {
                // Reuses the payroll type change path, which clears the list and reloads it for
                // the new ImerominiaAnaforas when a contract is selected.
                await OnEidosMisthodosiasChanged(SelectedEidosMisthodosiasId.Value);
            }
        }

        /// <summary>
        /// Prepares a quick payroll calculation for the whole month of the reference date. Nothing
        /// is sent here: the request is stored and the modal flag is set.
        /// </summary>
        public void OnCalcOnDateAnaforas()
        {
            if (SelectedEidosMisthodosiasId.HasValue)
            {
                if (SelectedSymvasiId.HasValue)
                {
                    if (!ImerominiaAnaforas.HasValue)
                    {
                        ImerominiaAnaforas = DateTime.Now.Date;
                    }

                    ProxeirosYpologismosMisthodosiasRequest = new QuickProxeirosYpologismosMisthodosiasRequestDto();
                    // The period runs from day 1 to the month's last day, as given by DaysInMonth.
                    // A reference date in a 30-day month gives day 1 to day 30, and one in
                    // February of a leap year gives day 1 to day 29.
                    ProxeirosYpologismosMisthodosiasRequest.ImerominiaApo =
                        new DateTime(ImerominiaAnaforas.Value.Year, ImerominiaAnaforas.Value.Month, 1);
                    ProxeirosYpologismosMisthodosiasRequest.ImerominiaEos =
                        new DateTime(ImerominiaAnaforas.Value.Year, ImerominiaAnaforas.Value.Month,
                            DateTime.DaysInMonth(ImerominiaAnaforas.Value.Year, ImerominiaAnaforas.Value.Month));
                    ProxeirosYpologismosMisthodosiasRequest.EidosMisthodosiasId = SelectedEidosMisthodosiasId.Value;
                    ProxeirosYpologismosMisthodosiasRequest.SymvaseisIdForYpologismo = SelectedSymvasiId.Value;
                    IsProxeirosYpologismosModalOpen = true;
                }
            }
        }
    }
}

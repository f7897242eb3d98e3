/*
 * Blazor component that lists and edits the payroll-calculation parameter rows of the contract
 * held in SymvaseisStateService, using the collapsable paged list it inherits. On first
 * initialization it copies the contract's rows into InitialList, newest ImerominiaApo first. It
 * also loads the dropdown lookup lists from the pairs HTTP service and from enum descriptions.
 * Rows with Id <= 0 are unsaved and are created on save; other rows are updated. Add, save and
 * delete then patch the local copies with the server's reply and raise OnEntityStateChanged.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Symvaseis.Partials
{
    [Layout(typeof(LayoutChooser))]
    public partial class ParametroiYpologismouMisthodosias
    : CollapsablePagedList<SymvasiParametroiYpologismouMisthodosiasDto,
    FrontEnd.ViewModels.CollapsableViewModel<SymvasiParametroiYpologismouMisthodosiasDto>>
    {
        /// <summary>
        /// The parent must supply this with EditSymvasi already set, because every use dereferences
        /// both with the null-forgiving operator.
        /// </summary>
        [Parameter]
        public MisthodosiaSymvaseisStateService? SymvaseisStateService { get; set; }


        [Inject]
        public PairsMisthodosiaHttpService? PairsMisthodosiaHttpService { get; set; }
        [Inject]
        public SymvasiParametroiYpologismouMisthodosiasHttpService? SymvasiParametroiYpologismouMisthodosiasHttpService { get; set; }

        /// <summary>
        /// DeleteLeptaErgasiasApoMetaptosiAndSave reads this row's Id without a null check, so it
        /// must be set before that method runs.
        /// </summary>
        public SymvasiParametroiYpologismouMisthodosiasDto? ToDeleteLeptaErgasiasApoMetaptosi { get; set; }



        public List<Pair<ProelefsiVasikouMisthou?, string>>? ProelefseisVasikouMisthou { get; set; }
        public List<Pair<TroposYpologismouOronErgasias?, string>>? TropoiYpologismouOronErgasias { get; set; }
        public List<Pair<EidikiPeriptosiMeiosisMisthou?, string>>? EidikiPeriptosiMeiosisMisthou { get; set; }

        public List<Pair<int, string>>? OmadesYpologismou { get; set; }
        public List<Pair<int, string>>? ProtypaMisthodosias { get; set; }
        public List<Pair<int, string>>? KatigoriesAsfalistikonEisforonEpikourikis { get; set; }
        public List<Pair<int, string>>? KatigoriesAsfalistikonEisforonPronoias { get; set; }
        /// <summary>
        /// This is true when the edited contract has at least one StoicheiaSymvasis entry; it
        /// throws if the state service or EditSymvasi is null.
        /// </summary>
        public bool HasStoicheiaSymvasis => SymvaseisStateService!.EditSymvasi!.StoicheiaSymvasis.Any();

        protected override async Task OnInitializedAsync()
        {
            // When the view model is already initialized, the rows and lookup lists are not
            // reloaded.
            if (!IsVMInitialized)
            {
                FillSymvaseis();

                OmadesYpologismou = await PairsMisthodosiaHttpService!.GetOmadesYpologismouMisthodosiasAsync();
                TropoiYpologismouOronErgasias = EnumHelper.GetDescriptionsListEnumNullable<TroposYpologismouOronErgasias>();
                ProelefseisVasikouMisthou = EnumHelper.GetDescriptionsListEnumNullable<ProelefsiVasikouMisthou>();
                EidikiPeriptosiMeiosisMisthou = EnumHelper.GetDescriptionsListEnumNullable<EidikiPeriptosiMeiosisMisthou>();

                ProtypaMisthodosias = await PairsMisthodosiaHttpService!.GetProtypaMistodosiasAsync();

                KatigoriesAsfalistikonEisforonEpikourikis = await PairsMisthodosiaHttpService!.GetKatigoriesAsfalistikonEisforonEpikourikisCachedAsync();
                KatigoriesAsfalistikonEisforonPronoias = await PairsMisthodosiaHttpService!.GetKatigoriesAsfalistikonEisforonPronoiasAsync();
            }
        }

        private void FillSymvaseis()
        {
            // Only the SymvasiMisthodosiasMePeriferiakousDto contract type carries these rows; for
            // any other type InitialList is left as it was.
            if (SymvaseisStateService!.EditSymvasi is SymvasiMisthodosiasMePeriferiakousDto symvasi)
            {
                if (symvasi.ParametroiYpologismouMisthodosias == null)
                {
                    // A null collection is replaced by an empty list stored back on the contract,
                    // so the sort below and later saves never meet null.
                    symvasi.ParametroiYpologismouMisthodosias = new List<SymvasiParametroiYpologismouMisthodosiasDto>();
                }

                // The list is new, but its DTOs are the contract's own objects, so edits to a row
                // also show in EditSymvasi.
                InitialList = symvasi.ParametroiYpologismouMisthodosias.OrderByDescending(x => x.ImerominiaApo).ToList();
            }
        }


        public async Task OnSaveClicked(SymvasiParametroiYpologismouMisthodosiasDto dto)
        {
            // These lookups run before the Id is reset, so they still find the row by its
            // temporary id.
            var pageDataDto = PageData.FirstOrDefault(x => x.Model.Id == dto.Id);

            if (dto.Id <= 0)
            {
                var initialListDto = InitialList!.FirstOrDefault(x => x.Id == dto.Id);
                var collapsableVMDto = CollapsableVM!.FirstOrDefault(y => y.Model.Id == dto.Id);

                // The create request goes out with Id 0 rather than the temporary value, for
                // example -3.
                dto.Id = 0;

                var newDto = await SymvasiParametroiYpologismouMisthodosiasHttpService!.CreateParametroiYpologismouMisthodosiasAsync(dto);

                if (newDto != null)
                {
                    if (pageDataDto != null)
                    {
                        // The page entry takes the server object, while the InitialList and
                        // view-model entries keep their local object and only receive the new Id.
                        pageDataDto.Model = newDto;
                    }
                    if (initialListDto != null)
                    {
                        initialListDto.Id = newDto.Id;
                    }
                    if (collapsableVMDto != null)
                    {
                        collapsableVMDto.Model.Id = newDto.Id;
                    }


                    // force update symvasi
                    if (SymvaseisStateService!.EditSymvasi is SymvasiMisthodosiasMePeriferiakousDto symvasi)
                    {
                        // A Length of 99999 with a SymvasiId filter asks for all of this
                        // contract's rows in one page.
                        var fullSet = new SubsetRequest()
                        {
                            Length = 99999,
                            Filters = new List<PropertyFilter>
                            {
                                new PropertyFilter(nameof(SymvasiParametroiYpologismouMisthodosiasDto.SymvasiId), symvasi.Id.ToString()),
                            }
                        };
                        var subset = await SymvasiParametroiYpologismouMisthodosiasHttpService!.GetFullSubset(fullSet);

                        // The contract's rows are replaced with the server's copy, and
                        // FillSymvaseis rebuilds the sorted InitialList from them.
                        symvasi.ParametroiYpologismouMisthodosias = subset.Data.ToList();

                        FillSymvaseis();
                    }
                }
            }
            else
            {
                // If the update returns null, the page entry keeps the local edits.
                var updatedDto = await SymvasiParametroiYpologismouMisthodosiasHttpService!.UpdateParametroiYpologismouMisthodosiasAsync(dto);
                if (updatedDto != null)
                {
                    if (pageDataDto != null)
                    {
                        pageDataDto.Model = updatedDto;
                    }
                }
            }

            // This is raised on both paths, even when the create or update call returned null.
            await OnEntityStateChanged.InvokeAsync(true);
        }

        public async Task OnStoixeioAddClicked()
        {
            // The new row starts on the Apo date of the latest contract entry, or on DateTime.Now
            // when the contract has no entries.
            var lastSymvasiStoixeioKinisis = SymvaseisStateService!.EditSymvasi!
                                            .StoicheiaSymvasis
                                            .OrderByDescending(ss => ss.Apo)
                                            .FirstOrDefault();

            // NewDtoId supplies the temporary id that OnSaveClicked later treats as unsaved.
            var dto = new SymvasiParametroiYpologismouMisthodosiasDto
            {
                Id = NewDtoId,
                SymvasiId = SymvaseisStateService!.EditSymvasi!.Id,
                ImerominiaApo = lastSymvasiStoixeioKinisis?.Apo ?? DateTime.Now
            };

            await OnAddItemClicked(dto);
        }

        public async Task DeleteStoixeio()
        {
            if (IdToDelete != null)
            {
                // Only a successful server delete removes the row locally; on failure IdToDelete
                // is cleared and the row stays.
                if (await SymvasiParametroiYpologismouMisthodosiasHttpService!.DeleteParametroiYpologismouMisthodosiasAsync(IdToDelete.Value))
                {
                    PageData.Remove(PageData.FirstOrDefault(x => x.Model.Id == IdToDelete.Value)!);
                    await DeleteEntity();
                    await OnEntityStateChanged.InvokeAsync(true);
                }
                else
                {
                    IdToDelete = null;
                }
            }
        }

        public async Task DeleteLeptaErgasiasApoMetaptosiAndSave()
        {
            var dtoToUpdate = PageData.FirstOrDefault(x => x.Model.Id == ToDeleteLeptaErgasiasApoMetaptosi!.Id);
            if (dtoToUpdate != null)
            {
                // Both fallback working-minutes fields are cleared before the row is sent, and the
                // row returned by Update replaces the model.
                dtoToUpdate.Model.LeptaErgasiasAnaImeraMetaptosi = null;
                dtoToUpdate.Model.LeptaErgasiasAnaMinaMetaptosi = null;

                dtoToUpdate.Model = await SymvasiParametroiYpologismouMisthodosiasHttpService!.Update(dtoToUpdate.Model);
            }

            // The pending row is cleared whether or not it was found, and StateHasChanged
            // re-renders the list.
            ToDeleteLeptaErgasiasApoMetaptosi = null;

            StateHasChanged();
        }
    }
}

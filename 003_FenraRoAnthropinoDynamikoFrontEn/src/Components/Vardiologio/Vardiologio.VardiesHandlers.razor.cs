/*
 * Handles the Vardiologio component's user events: changing week, filtering visible cells by
 * selected vardies, creating cells, and assigning Ergazomenoi to cells or removing them. A week
 * change is refused while unsaved changes exist. Otherwise the employee list is refiltered to the
 * week's Apo/Eos range, the vardiologio is reloaded, the validator gets the new week and blocked
 * employees are recomputed. Every cell edit goes through OnErgazomenoiAdded or
 * OnErgazomenosRemoved, which mark the view model HasChanges, Sync the state service with
 * VardiologioDto.KeliVardiasDtos and refresh the UI blocked employees. VisibleKeliVardiasVms is
 * derived from KeliVardiasVms and SelectedVardiesIds, so it must be rebuilt after either changes.
 */
namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Vardiologio
{
    using Microsoft.AspNetCore.Authorization;
    using Microsoft.AspNetCore.Components;

    using FenraRo.AnthropinoDynamiko.DataModel;
    using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
    using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
    using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
    using Sotsera.Blazor.Toaster;
    using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;

    public partial class Vardiologio : ComponentBase
    {
        /// <summary>
        /// The steps run in a fixed order: refilter employees, load the week, hand the week to the
        /// validator, and only then compute blocked employees from the loaded data.
        /// </summary>
        private async Task OnEvdomadaChangedAsync(string key)
        {
            if (VardiologioHasChanges())
            {
                Toaster.Error("Έχετε μη-αποθηκευμένες αλλαγές. Παρακαλώ αποθηκεύστε ή πατήστε το κουμπί της Αναίρεσης Αλλαγών για να μπορέσετε να μεταβέιτε σε άλλη Εβδομάδα");
                return;
            }

            // SelectedEvdomada is overwritten before the null check, so an unknown key leaves it
            // null and returns without loading anything.
            SelectedEvdomada = Evdomades.FirstOrDefault(e => e.Key == key);

            if (SelectedEvdomada is null)
            {
                return;
            }

            // The previous week's cell view models are dropped before the awaited filter and load
            // calls.
            KeliVardiasVms = null!;

            if (ErgazomenoiListComponent is not null)
            {
                var state = new List<PropertyFilter>
                {
                   new PropertyFilter("Apo", SelectedEvdomada.GetApo().ToString("s")),
                   new PropertyFilter("Eos", SelectedEvdomada.GetEos().ToString("s") ),
                };

                await ErgazomenoiListComponent.OnFiltersChanged(state.ToArray());
            }

            await LoadVardiologio();
            _vardiologioValidator.SetEvdomada(SelectedEvdomada);

            SetOverallBlockedErgazomenoi();
        }

        private void OnSelectedVardiesChanged(List<int> selectedVardiesIds)
        {
            SelectedVardiesIds = selectedVardiesIds;
            // The visible cells depend on SelectedVardiesIds, so they are rebuilt immediately.
            this._BuildVisibleKeliaRelatedStuff();
        }

        private async Task OnEvdomadaButtonClicked(bool next)
        {
            // FindIndex returns -1 when the current key is absent. In that case "next" moves to
            // index 0 and "previous" does nothing. With 5 weeks and index 4, "next" stops because
            // 5 is not less than 5.
            var index = Evdomades.FindIndex(e => e.Key == SelectedEvdomada.Key);

            if (next)
            {
                if (index + 1 < Evdomades.Count)
                {
                    await OnEvdomadaChangedAsync(Evdomades[index + 1].Key);
                }
            }
            else
            {
                if (index > 0)
                {
                    await OnEvdomadaChangedAsync(Evdomades[index - 1].Key);
                }
            }
        }

        private void OnAnathesiApoListaClicked()
        {
            // List assignment works on the selected Ergazomenoi, so the mode is entered only when
            // there is at least one.
            if(SelectedErgazomenoi.Any() is false)
            {
                Toaster.Error("Πρέπει πρώτα να επιλέξετε Εργαζόμενους");
                return;
            }

            IsAnathesiApoListaMode = true;
        }

        private void _BuildVisibleKeliaRelatedStuff()
        {
            // An empty SelectedVardiesIds shows every cell. With the selection [3], a cell with
            // OrarioVardiaId 3 is shown, while cells with another id or no id are hidden.
            VisibleKeliVardiasVms = KeliVardiasVms.Where(kVm => !SelectedVardiesIds.Any() || (kVm.Dto.OrarioVardiaId.HasValue && SelectedVardiesIds.Contains(kVm.Dto.OrarioVardiaId.Value))).ToList();
        }
        private void OnSelectedErgazomenoiChanged(List<ErgazomenosForVardiesDto> selectedErgazomenoi)
        {
            // A new instance is created so that child components are notified about the state change
            this.SelectedErgazomenoi = new List<ErgazomenosForVardiesDto>(selectedErgazomenoi);
        }

        private void CreateVardia(DateTime vardiaCreationDate)
        {
            this.SelectedVardiaCreationDate = vardiaCreationDate;
            this.IsCreatingVardia = true;
        }
        /// <summary>
        /// A null kv leaves the cells unchanged and only resets the creation state. A new cell is
        /// added both to the DTO list that is synced and to the view model list that is displayed,
        /// and it is flagged HasChanges.
        /// </summary>
        private void OnVardiaCreated(KeliVardiasDto kv)
        {
            if(kv is not null)
            {
                this.VardiologioDto.KeliVardiasDtos.Add(kv);
                KeliVardiasVms.Add(new KeliVardiasVm(kv) { HasChanges = true });
                _BuildVisibleKeliaRelatedStuff();
            }

            this.IsCreatingVardia = false;
            SelectedVardiaCreationDate = null;

            StateHasChanged();
        }

        private void OnErgazomenoiAdded(KeliVardiasVm keliVm, List<ErgazomenosForVardiesDto> ergazomenoiAdded)
        {
            if (ergazomenoiAdded is null || ergazomenoiAdded.Any() is false)
            {
                return;
            }

            // ExceptBy compares Ids and yields distinct keys. If the cell holds {1,2} and {2,3,3}
            // is added, only 3 is appended, once. HasChanges and Sync still run when nothing new
            // is added.
            List<ErgazomenosForVardiesDto> difference = ergazomenoiAdded.ExceptBy(keliVm.Dto.Ergazomenoi.Select(e => e.Id), c => c.Id ).ToList();
            // NOTE: The same Ergazomenos is added to a Keli only once

            keliVm.Dto.Ergazomenoi.AddRange(difference);
            keliVm.HasChanges = true;

            this._vardiologioStateService.Sync(this.VardiologioDto.KeliVardiasDtos);
            this._SetUIBlockedErgazomenoi();
        }

        private void OnErgazomenosRemoved(KeliVardiasVm keliVm, ErgazomenosForVardiesDto ergazomenosRemoved)
        {
            if (ergazomenosRemoved is null)
            {
                return;
            }

            // A new list is built without every entry whose Id matches, instead of removing items
            // from the existing list.
            keliVm.Dto.Ergazomenoi = keliVm.Dto.Ergazomenoi.Where(e => e.Id != ergazomenosRemoved.Id).ToList();
            keliVm.HasChanges = true;

            this._vardiologioStateService.Sync(this.VardiologioDto.KeliVardiasDtos);
            this._SetUIBlockedErgazomenoi();
        }

        /// <summary>
        /// Three cases are handled: vardies given with the bulk dummy id, vardies given with a real
        /// employee, and no vardies with a real employee. When no vardies are given with the dummy
        /// id, nothing happens.
        /// </summary>
        private void OnVardiesErgazomenouGiaImeraChanged(AnathesiSeVardiaApoListaEventArgs args)
        {
            if(args.VardiesIds is null)
            {
                return;
            }

            // OrarioVardiaId is read with .Value here only after HasValue, so a cell without a
            // vardia id is skipped.
            var keliaContainingVardies = KeliVardiasVms.Where(keliVm => keliVm.Dto.OrarioVardiaId.HasValue && args.VardiesIds.Contains(keliVm.Dto.OrarioVardiaId.Value)).ToList();

            if (args.VardiesIds.Any())
            {
                // Only cells that are not USEDUP receive additions. This list is built before any
                // removals, so a cell that was full before the bulk removal stays excluded.
                var keliaWithRoomContainingVardies = keliaContainingVardies.Where(kVm => _vardiologioStateService.GetAvailabilityForKeliOnGivenDay(kVm) != KeliAvailabilityPerDay.USEDUP).ToList();

                // No Ergazomenos selected -> Delete previous kelia-ergazomenoi relations, if any
                if (args.ErgazomenosId == AnathesiApoListaForm.MazikiDummyErgazomenosId) 
                {
                    // deleting...
                    foreach (var ergazomenos in SelectedErgazomenoi)
                    {
                        // In the bulk case each selected employee is first removed from every
                        // matching cell, even full ones, and then the whole selection is added to
                        // the cells with room.
                        foreach (var consideredKeliVm in keliaContainingVardies.Where(kVm => kVm.Dto.Ergazomenoi.Any(e => e.Id == ergazomenos.Id) is true))
                            this.OnErgazomenosRemoved(consideredKeliVm, ergazomenos);
                    }

                    // adding...
                    foreach (var keliVm in keliaWithRoomContainingVardies)
                    {
                        // A copy of SelectedErgazomenoi is passed so that the handler gets its own
                        // list.
                        this.OnErgazomenoiAdded(keliVm, new(SelectedErgazomenoi));
                    }
                }
                // Ergazomenos WAS selected...
                else 
                {
                    // Only kelia which currently have no relation with the selected Ergazomenos are considered
                    foreach (var keliVm in keliaWithRoomContainingVardies)
                    {
                        // An employee already in the cell, or whose Id is missing from
                        // ErgazomenoiSubsetDictionary, is skipped.
                        if (keliVm.Dto.Ergazomenoi.Any(e => e.Id == args.ErgazomenosId) is false
                            && _vardiologioStateService.ErgazomenoiSubsetDictionary.TryGetValue(args.ErgazomenosId, out var ergazomenos))
                        {
                            this.OnErgazomenoiAdded(keliVm, new() { ergazomenos });
                        }
                    }
                }
            }
            // No Vardies: the given Ergazomenos is removed from the kelia he is assigned to on that day
            else if (args.ErgazomenosId != AnathesiApoListaForm.MazikiDummyErgazomenosId)
            {
                // The cells are matched by the date part of Apo equal to args.Imera, whatever
                // their vardia.
                foreach (var keliVm in KeliVardiasVms.Where(kVm => kVm.Dto.Apo.Date == args.Imera.Date && kVm.Dto.Ergazomenoi.Any(e => e.Id == args.ErgazomenosId) is true))
                {
                    if (_vardiologioStateService.ErgazomenoiSubsetDictionary.TryGetValue(args.ErgazomenosId, out var ergazomenos))
                    {
                        this.OnErgazomenosRemoved(keliVm, ergazomenos);
                    }
                }
            }
        }

        // pace = +1 or -1 - to go to next or previous Ergazomenos
        private void OnSelectedErgazomenosChanged(int pace)
        {
            // Moves to the neighbour of the first selected employee in the list's current Subset,
            // wrapping at both ends. With 4 items, index 3 and pace +1 gives 4, which wraps to 0.
            // Index 0 and pace -1 gives -1, which wraps to 3.
            var currentSelected = SelectedErgazomenoi.FirstOrDefault();
            var originalList = ErgazomenoiListComponent.Subset.Data.ToList();

            var indexOfCurentSelected = originalList.FirstOrDefault(e => e.Id == currentSelected!.Id);
            var index = originalList.IndexOf(indexOfCurentSelected!) + pace;

            // We reached end of list from the end, start from the first
            if (index > originalList.Count -1)
                index = 0;

            // We reached end of list from the start, start from the end
            if (index == -1)
                index = originalList.Count - 1;

            var newSelected = originalList.ElementAtOrDefault(index);

            // Refresh!!!
             SelectedErgazomenoi = originalList.Where(e => newSelected.Id == e.Id).ToList();

        }
    }
}

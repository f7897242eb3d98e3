/*
 * Holds the state of a page that gathers selected rows, optional per-row
 * LiksiErgazomenouRequestDto overrides and an optional document, then sends them as one batch
 * through MazikesEnergiesHttpService.MazikiLiksiErgazomenon. SelectedErgazomenoi and RequestDto
 * are kept in step by the selection, edit and removal handlers, and removals rebind the grid. A
 * per-row edit begins in OpendEditErgazomenou, which sets EditErgazomenosRequestDto, and ends in
 * OnErgazomenosLiksiRequestChange, which stores the result and clears it. On submit, a non-empty
 * error list narrows everything to the failing ids so they can be retried, and an empty list
 * resets the page.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi.Utilities;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using Microsoft.AspNetCore.Components;
using Sotsera.Blazor.Toaster;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using Microsoft.AspNetCore.Components.Routing;
using Telerik.Blazor.Components;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ergazomenos;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi.MazikesEnergies
{
    /// <seealso cref="Microsoft.AspNetCore.Components.ComponentBase" />
    [Layout(typeof(LayoutChooser))]
    [Route("/Diaxeirisi/MazikesEnergeiesMisthodosia/MazikiLiksiErgazomenon")]
    public partial class MazikiLiksiErgazomenon : ComponentBase
    {
        /// <summary>
        /// Gets or sets the mazikes energies HTTP service.
        /// </summary>
        /// <value>
        /// The mazikes energies HTTP service.
        /// </value>
        [Inject]
        public MazikesEnergiesHttpService MazikesEnergiesHttpService { get; set; }

        /// <summary>
        /// Gets or sets the toaster.
        /// </summary>
        /// <value>
        /// The toaster.
        /// </value>
        [Inject]
        public IToaster Toaster { get; set; }

        /// <summary>
        /// Gets or sets the errors.
        /// </summary>
        /// <value>
        /// The errors.
        /// </value>
        public List<MazikiEnergeiaErrorDto> Errors { get; set; }
        public bool IsErgazomenoiModalOpen { get; set; } = false;
        /// <summary>
        /// Non-null only while a per-row request is being edited.
        /// </summary>
        public LiksiErgazomenouRequestDto EditErgazomenosRequestDto { get; set; } = null;

        /// <summary>
        /// Key is the document attached to the batch and Value its stream contents; a null Value is
        /// sent as an empty list.
        /// </summary>
        public Pair<ErgazomenosEggrafoListDto, List<TaldevelStreamContent>> EggrafoPair { get; set; } = new Pair<ErgazomenosEggrafoListDto, List<TaldevelStreamContent>>();

        /// <summary>
        /// The lists start empty so the lookups and LINQ filters below never run on null.
        /// </summary>
        public MazikiLiksiErgazomenonRequestDto RequestDto { get; set; } = new MazikiLiksiErgazomenonRequestDto
        {
            ErgazomenoiGiaLiksi = new List<int>(),
            GenericLiksiRequest = new LiksiErgazomenouRequestDto(),
            ErgazomenoiRequest = new List<LiksiErgazomenouRequestDto>()
        };

        public List<ErgazomenosProsopikoListDto> SelectedErgazomenoi { get; set; } = new List<ErgazomenosProsopikoListDto>();

        /// <summary>
        /// May be null before the grid renders, which is why rebinds use ?.
        /// </summary>
        public TelerikGrid<ErgazomenosProsopikoListDto> Grid;

        protected override void OnInitialized()
        {
            StateHasChanged();
        }

        void OnSelectedErgazomenoiChanged(List<ErgazomenosProsopikoListDto> ergazomenoiList)
        {
            SelectedErgazomenoi = ergazomenoiList;
            // Errors from a previous submit refer to the old selection, so they are cleared.
            Errors = new List<MazikiEnergeiaErrorDto>();
            IsErgazomenoiModalOpen = false;

            StateHasChanged();
        }

        void OpendEditErgazomenou(int ergId)
        {
            // Reuses the stored request for this id so editing starts from earlier values;
            // otherwise a new request carries only the id.
            LiksiErgazomenouRequestDto ergazomenosLiksiRequest =
                RequestDto.ErgazomenoiRequest.FirstOrDefault(e => e.ErgazomenosId == ergId);
            if (ergazomenosLiksiRequest == null)
                ergazomenosLiksiRequest = new LiksiErgazomenouRequestDto { ErgazomenosId = ergId };
            EditErgazomenosRequestDto = ergazomenosLiksiRequest;
            StateHasChanged();
        }

        void OnErgazomenosLiksiRequestChange(LiksiErgazomenouRequestDto req)
        {
            // Replace-by-id keeps at most one request per id: editing id 7 twice leaves only the
            // latest entry, appended at the end.
            LiksiErgazomenouRequestDto oldReq =
                RequestDto.ErgazomenoiRequest.FirstOrDefault(x => x.ErgazomenosId == req.ErgazomenosId);
            if (oldReq != null)
                RequestDto.ErgazomenoiRequest.Remove(oldReq);
            RequestDto.ErgazomenoiRequest.Add(req);
            EditErgazomenosRequestDto = null;
            StateHasChanged();
        }

        void RemoveErgazomeno(int ergId)
        {
            Errors = new List<MazikiEnergeiaErrorDto>();
            // If the id is absent, FirstOrDefault yields null and Remove(null) just returns false.
            // ErgazomenoiGiaLiksi is not touched because it is rebuilt from the selection on
            // submit.
            SelectedErgazomenoi.Remove(SelectedErgazomenoi.FirstOrDefault(e => e.Id == ergId));
            RequestDto.ErgazomenoiRequest.Remove(RequestDto.ErgazomenoiRequest.FirstOrDefault(e => e.ErgazomenosId == ergId));
            Grid?.Rebind();
            StateHasChanged();
        }

        void RemoveAllErgazomenous()
        {
            Errors = new List<MazikiEnergeiaErrorDto>();
            SelectedErgazomenoi = new List<ErgazomenosProsopikoListDto>();
            RequestDto.ErgazomenoiGiaLiksi = new List<int>();
            RequestDto.ErgazomenoiRequest = new List<LiksiErgazomenouRequestDto>();
            Grid?.Rebind();
            StateHasChanged();
        }

        private async Task OnActionClicked()
        {
            // Ids are taken from the current selection, so removals made before submitting are
            // reflected.
            RequestDto.ErgazomenoiGiaLiksi = SelectedErgazomenoi.Select(se => se.Id).ToList();
            if (EggrafoPair.Key != null)
            {
                RequestDto.ErgazomenosEggrafoList = new List<ErgazomenosEggrafoListDto> { EggrafoPair.Key };
            }

            List<MazikiEnergeiaErrorDto> updateErrors;
            // The service returns the per-row failures.
            updateErrors = await MazikesEnergiesHttpService.MazikiLiksiErgazomenon(RequestDto, EggrafoPair.Value ?? new List<TaldevelStreamContent>());
            if (updateErrors != null && updateErrors.Any())
            {
                Errors = updateErrors;
                // Keeps only the failing ids. For example, with 3, 5 and 8 selected and an error
                // for 5 only, the ids, requests and selection all shrink to 5, while Errors stays
                // set for display.
                RequestDto.ErgazomenoiGiaLiksi = RequestDto.ErgazomenoiGiaLiksi.Where(e => Errors.Any(err => err.ErgazomenosId == e)).ToList();
                RequestDto.ErgazomenoiRequest = RequestDto.ErgazomenoiRequest.Where(e => Errors.Any(err => err.ErgazomenosId == e.ErgazomenosId)).ToList();
                SelectedErgazomenoi =
                    SelectedErgazomenoi.Where(e => Errors.Any(er => er.ErgazomenosId == e.Id)).ToList();
            }
            else if (updateErrors != null)
            {
                // Success clears the selection, requests and errors in one call.
                RemoveAllErgazomenous();
                Toaster.Success("Η ενέργεια ολοκληρώθηκε με επιτυχία");
            }
            
            // When the service returns null, neither branch runs. The selection and errors stay as
            // they were, but the rebuilt ids and any attached document remain on RequestDto.
            StateHasChanged();
        }
    }
}

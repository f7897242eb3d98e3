/*
 * Blazor page that loads, edits and saves a calculation type record by route id, and keeps a list
 * of parameter descriptions matching its Synartisi expression. On load, an id of zero starts a
 * blank model; any other id fetches the record and its descriptions. Saving creates or updates
 * depending on Model.Id, then refetches the descriptions. The add-parameter modal appends the
 * typed Parametros text to Synartisi and refetches the descriptions.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.TyposYpologismou
{
    [Authorize]
    [Layout(typeof(LayoutChooser))]
    [Route("/Diaxeirisi/TyposYpologismou/{TyposYpologismouId:int}")]
    public partial class TyposYpologismouDetailCp
    {

        /// <summary>
        /// Zero is the default and marks a new record, since the route constraint only accepts
        /// ints.
        /// </summary>
        [Parameter] public int TyposYpologismouId { get; set; } = 0;

        [Inject] public TyposYpologismouHttpService TyposYpologismouHttpService { get; set; }

        public TyposYpologismouDetailDto Model { get; set; }
        public List<TyposYpologismouAnalysiDto> Perigrafes { get; set; }

        private bool IsAddParametroiModalOpen { get; set; } = false;
        public string Parametros { get; set; }

        protected async override Task OnInitializedAsync()
        {

            // On the zero branch Perigrafes stays null until the first save fills it.
            if (TyposYpologismouId != 0)
            {
                Model = await TyposYpologismouHttpService.GetById(TyposYpologismouId);

                var perigrafes = await TyposYpologismouHttpService.GetPerigrafesParametronTypouYpogismou(new PerigrafesParametronRequestDto
                { Sinartisi = Model.Synartisi });
                Perigrafes = perigrafes;

            }
            else
            {
                Model = new TyposYpologismouDetailDto();
            }



        }

        public async Task OnSaveClicked()
        {

            // Id zero means not yet stored; the returned model replaces the local one, so a second
            // save updates instead of creating again.
            if (Model.Id == 0)
            {
                Model = await TyposYpologismouHttpService.Create(Model);
            }
            else
            {
                Model = await TyposYpologismouHttpService.Update(Model);
            }

            var perigrafes = await TyposYpologismouHttpService.GetPerigrafesParametronTypouYpogismou(new PerigrafesParametronRequestDto
            { Sinartisi = Model.Synartisi });
            Perigrafes = perigrafes;
            StateHasChanged();

        }

        private void OnAddParametroClicked()
        {
            IsAddParametroiModalOpen = true;
        }

        private async Task OnCloseModal(bool add = false)
        {
            if (add)
            {
                // Plain concatenation with no separator: "a+" plus "b" gives "a+b".
                Model.Synartisi = Model.Synartisi + Parametros;
                var perigrafes = await TyposYpologismouHttpService.GetPerigrafesParametronTypouYpogismou(new PerigrafesParametronRequestDto
                { Sinartisi = Model.Synartisi });
                Perigrafes = perigrafes;
            }

            // Cleared on both confirm and cancel, so the modal always reopens empty.
            Parametros = "";
            IsAddParametroiModalOpen = false;
            StateHasChanged();
        }

        private void OnParametrosChanged(string parametros)
        {
            Parametros = parametros;
            StateHasChanged();
        }

    }
}

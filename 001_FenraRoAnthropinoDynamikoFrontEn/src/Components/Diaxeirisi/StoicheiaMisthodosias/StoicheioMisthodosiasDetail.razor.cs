/*
 * Loads one payroll-item template DTO for editing, or starts a blank one, together with the option
 * lists its form needs, and saves it back. On initialisation a ModelId of 0 creates an empty
 * model; any other value fetches that record. The option lists are then loaded. Saving chooses
 * create or update from the model's own Id and replaces Model with whatever the server returns.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.StoicheiaMisthodosias
{
    [Layout(typeof(LayoutChooser))]
    public partial class StoicheioMisthodosiasDetail : ComponentBase
    {
        /// <summary>
        /// A value of 0 means a new record in OnInitializedAsync; any other value is fetched by id.
        /// </summary>
        [Parameter]
        public int ModelId { get; set; }

        #region Services

        [Inject]
        public StoicheiaMisthodosiasHttpService StoicheiaMisthodosiasHttpService { get; set; }

        [Inject]
        public PairsMisthodosiaHttpService PairsMisthodosiaHttpService { get; set; }

        #endregion

        public StoicheioMisthodosiasProtypoDto Model { get; set; }

        #region Lists

        private List<Pair<int, string>> EidikiFormaYpologismouPairs { get; set; }
        private List<Pair<int, string>> TypoiYpologismou { get; set; }
        private List<Pair<string, string>> EapForeisKratiseon { get; set; }
        private List<Pair<int, string>> EapKodikoiApodoxon { get; set; }
        private List<Pair<int, string>> OmadesStoicheiouMisthodosias { get; set; }
        private List<Pair<string, string>> IkaPaketaKalypsis { get; set; }
        private List<Pair<int, string>> StoicheiaMisthodosiasEktyposis { get; set; }

        #endregion

        #region SelectedValues

        /// <summary>
        /// Exposes the nullable enum on Model as an int?. Reading gives null when Model or its
        /// value is null. Writing is ignored while Model is null; setting 2, for example, stores
        /// (EidikiFormaYpologismou)2.
        /// </summary>
        private int? SelectedFormaYpologismouId
        {
            get => Model?.FormaYpologismou == null ? null : (int)Model.FormaYpologismou.Value;
            set { if (Model != null) Model.FormaYpologismou = value == null ? null : (EidikiFormaYpologismou?)value.Value; }
        }

        #endregion

        protected override async Task OnInitializedAsync()
        {
            if (ModelId == 0)
            {
                Model = new StoicheioMisthodosiasProtypoDto();
            }
            else
            {
                Model = await StoicheiaMisthodosiasHttpService.GetById(ModelId);
            }

            // This list is built locally from the enum's descriptions. The rest are awaited one
            // after another from the pairs service, so a slow call delays every call after it.
            EidikiFormaYpologismouPairs = EnumHelper.GetDescriptionsList<EidikiFormaYpologismou>();
            TypoiYpologismou = await PairsMisthodosiaHttpService.GetTyposYpologismouAsync();
            EapForeisKratiseon = await PairsMisthodosiaHttpService.GetEapForeisKratiseonAsync();
            EapKodikoiApodoxon = await PairsMisthodosiaHttpService.GetEapKodikousApodoxonAsync();
            OmadesStoicheiouMisthodosias = await PairsMisthodosiaHttpService.GetOmadesStoicheiouMisthodosiasForStoicheioMisthodosiasPairsAsync();
            IkaPaketaKalypsis = await PairsMisthodosiaHttpService.GetIkaPaketaKalypsisAsync();
            StoicheiaMisthodosiasEktyposis = await PairsMisthodosiaHttpService.GetStoicheiaMisthodosiasEktyposisAsync();
        }

        public async Task OnSaveClicked()
        {
            // Model.Id decides here, not ModelId, so once a create returns a record, later clicks
            // go by that record's Id.
            if (Model.Id == 0)
            {
                var created = await StoicheiaMisthodosiasHttpService.Create(Model);
                // A null result leaves the edited Model as it was, so the user's input stays on
                // screen.
                if (created != null)
                {
                    Model = created;
                }
            }
            else
            {
                var updated = await StoicheiaMisthodosiasHttpService.Update(Model);
                if (updated != null)
                {
                    Model = updated;
                }
            }

            // Re-renders so the form shows the replaced Model.
            StateHasChanged();
        }
    }
}

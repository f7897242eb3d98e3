using FenraRo.Finance.Core.Abstractions;
using FenraRo.Finance.FrontEnd.Shared.Abstract;
using Microsoft.AspNetCore.Components;
using Microsoft.Extensions.Options;
using Sotsera.Blazor.Toaster;
using System.Text.Json;
using Telerik.Blazor.Components;

namespace FenraRo.Finance.FrontEnd.Shared.Controls
{
    public partial class EtosXrisiSelect : AbstractDetectionStrategyComponent
    {
        [Parameter]
        public List<FinanceEtosDto> EtiXrisis { get; set; } = default!;
        [Parameter]
        public FinanceEtosDto SelectedEtosXrisis { get; set; } = default!;
        /// <summary>
        /// Συμβάν που πετιέται όταν έχει επιλεγεί ένα άλλο έτος απο το μενού
        /// </summary>
        [Parameter]
        public EventCallback<FinanceEtosDto> OnEtosSaved { get; set; } = default!;
        private bool isShowMoreOpen { get; set; } = false;
        private FinanceEtosDto? previousEtos { get; set; }
        private FinanceEtosDto? nextEtos { get; set; }

        /// <summary>
        /// Συμβάν αρχικοποίησης. Ορίζονται τα έτη του μενού
        /// </summary>
        protected override void OnInitialized()
        {
            setEtosXrisisMenu();
            base.OnInitialized();
        }
        /// <summary>
        /// Συμβάν αλλαγής του έτους απο το card
        /// Κατόπιν ορίζονται τα έτη του μενού
        /// </summary>
        /// <param name="etos"></param>
        private async void onEtosChange(FinanceEtosDto etos)
        {
            // The new year is stored and the neighbouring years are worked out before the parent
            // is notified, so the quick links already match the year the parent receives.
            SelectedEtosXrisis = etos;
            setEtosXrisisMenu();
            await OnEtosSaved.InvokeAsync(SelectedEtosXrisis);
            StateHasChanged();
        }
        /// <summary>
        /// Συμβάν αλλαγής του έτους απο το dropdown
        /// Κατόπιν ορίζονται τα έτη του μενού
        /// </summary>
        /// <param name="id"></param>
        private async void onEtosSelectedFromDropDown(int id)
        {
            // Single throws if the id is not in EtiXrisis, or if it appears more than once.
            SelectedEtosXrisis = EtiXrisis.Single(x => x.Id == id);
            setEtosXrisisMenu();
            await OnEtosSaved.InvokeAsync(SelectedEtosXrisis);
            StateHasChanged();
        }
        /// <summary>
        /// Ορίζονται τα έτη του μενού
        /// </summary>
        private void setEtosXrisisMenu()
        {
            // When the list is null or empty, the previous and next years are left as they were.
            if (EtiXrisis?.Any() ?? false)
            {
                // The year is parsed from Etos, so a non-numeric Etos throws. For a selected
                // "2023" this finds "2022" and "2024"; a year missing from the list gives null and
                // its quick link is not shown.
                previousEtos = EtiXrisis.FirstOrDefault(x => int.Parse(x.Etos) == (int.Parse(SelectedEtosXrisis.Etos) - 1));
                nextEtos = EtiXrisis.FirstOrDefault(x => int.Parse(x.Etos) == (int.Parse(SelectedEtosXrisis.Etos) + 1));
            }
            StateHasChanged();
        }
    }
}

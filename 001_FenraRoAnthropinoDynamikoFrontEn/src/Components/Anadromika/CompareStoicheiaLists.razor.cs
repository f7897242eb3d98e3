/*
 * Blazor component that fetches two lists of payroll item DTOs for the current Anadromiko and
 * shows them side by side as tables, one row per item, with per-item selection. OnInitializedAsync
 * loads Model through the state service's HTTP service, then fills SelectedStoicheia from both
 * lists. Ticking a checkbox flips IsSelected on every matching item in both lists. Saving posts
 * SelectedStoicheia, replaces Model with the server's reply and rebuilds the selection. The render
 * tree is written by hand, so regions keep each table's sequence numbers separate.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services.StateServices;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Anadromika
{
    [Layout(typeof(OrganogrammaApp.Shared.LayoutChooser))]
    public class CompareStoicheiaLists : ComponentBase
    {
        /// <summary>
        /// Fixed column header row, shared by both tables beneath each table's own title row.
        /// </summary>
        private const string TableHeaderColumns =
            "<tr><th scope=\"col\">#</th>" +
            "<th scope=\"col\">Κωδικός Ομάδας</th>" +
            "<th scope=\"col\">Κωδικός</th>" +
            "<th scope=\"col\">Τύπος</th>" +
            "<th scope=\"col\">Συντομογραφία</th></tr>";

        [Parameter]
        public bool IsEditable { get; set; }

        [Parameter] 
        public AnadromikaStateService AnadromikaStateService { get; set; }

        public AnadromikaStoicheiaListsDto? Model { get; set; }

        public List<AnadromikaStoicheioViewDto> SelectedStoicheia { get; set; } = new();

        protected override async Task OnInitializedAsync()
        {
            // LoadData must finish first, because initializeSelected reads Model's two lists.
            await LoadData();
            initializeSelected();
            StateHasChanged();
        }

        public async Task LoadData()
        {
            Model = await AnadromikaStateService.AnadromikaHttpService.GetStoicheiaAnadromikonByAnadromikoId(AnadromikaStateService.Anadromiko.Id);
        }

        public void OnItemSelected(AnadromikaStoicheioViewDto dto)
        {
            // Toggles every item with the same StoicheioMisthodosiasProtypoId in both lists, so
            // the two tables stay in step. For example, if id 7 appears in both lists, clicking
            // either row flips both flags.
            foreach (var d in Model.TrexontaStoicheia.Concat(Model.YpologismenaStoicheia).Where(x => x.StoicheioMisthodosiasProtypoId == dto.StoicheioMisthodosiasProtypoId))
            {
                // The DTOs are reference types (a struct loop variable could not be assigned
                // here), so the flag also changes on the same objects held in SelectedStoicheia.
                d.IsSelected = !d.IsSelected;
            }

            StateHasChanged();
        }

        public async Task OnSaveStoicheionClicked()
        {
            var result = await AnadromikaStateService.AnadromikaHttpService.UpdateAnadromikaStoicheiaSynola(
                new AnadromikaStoicheiaRequestDto()
                {
                    AnadromikoId = AnadromikaStateService.Anadromiko.Id,
                    StoicheiaMisthodosias = SelectedStoicheia
                });
            // The returned lists replace Model, so the selection must be rebuilt from them.
            Model = result;
            initializeSelected();
            StateHasChanged();
        }

        private void initializeSelected()
        {
            SelectedStoicheia = new();
            foreach (var dto in Model.TrexontaStoicheia)
            {
                SelectedStoicheia.Add(dto);
            }
            foreach (var dto in Model.YpologismenaStoicheia)
            {
                SelectedStoicheia.Add(dto);
            }

            // DistinctBy keeps the first item per StoicheioMisthodosiasProtypoId. Because
            // TrexontaStoicheia is added first, its items win over YpologismenaStoicheia items
            // with the same id.
            SelectedStoicheia = SelectedStoicheia.DistinctBy(s => s.StoicheioMisthodosiasProtypoId).ToList();
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Model stays null until the first load completes, and nothing is rendered until then.
            if (Model == null)
            {
                return;
            }

            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "row");

            // RenderStoicheiaTable numbers its frames from 0 on every call, so each table gets its
            // own region to keep sequence numbers unique.
            builder.OpenRegion(2);
            RenderStoicheiaTable(builder, "Στοιχεία Υπολογισμού Αναδρομικού", Model.TrexontaStoicheia);
            builder.CloseRegion();

            builder.OpenRegion(3);
            RenderStoicheiaTable(builder, "Στοιχεία Προηγούμενων Μισθοδοσιών / Αναδρομικών", Model.YpologismenaStoicheia);
            builder.CloseRegion();

            builder.CloseElement();

            // The save button is rendered only in editable mode.
            if (IsEditable)
            {
                builder.OpenElement(4, "div");
                builder.AddAttribute(5, "class", "w-100 d-flex align-items-center justify-content-center");
                builder.OpenComponent<EgButton>(6);
                builder.AddAttribute(7, "OnClickButton", EventCallback.Factory.Create(this, OnSaveStoicheionClicked));
                builder.AddAttribute(8, "ButtonText", "Αποθήκευση Στοιχείων");
                builder.CloseComponent();
                builder.CloseElement();
            }
        }

        private void RenderStoicheiaTable(RenderTreeBuilder builder, string title, List<AnadromikaStoicheioViewDto> items)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col-md-6");
            builder.OpenElement(2, "table");
            builder.AddAttribute(3, "class", "table table-striped");
            // The title is joined into raw markup and not encoded as text.
            builder.AddMarkupContent(4,
                "<thead><tr><th scope=\"col\" colspan=\"5\">" + title + "</th></tr>" + TableHeaderColumns + "</thead>");

            builder.OpenElement(5, "tbody");
            // Every row reuses the same sequence numbers, which Blazor matches by position within
            // the loop.
            foreach (var item in items)
            {
                builder.OpenElement(6, "tr");

                builder.OpenElement(7, "td");
                if (IsEditable)
                {
                    builder.OpenComponent<TelerikCheckBox<bool>>(8);
                    builder.AddAttribute(9, "Value", item.IsSelected);
                    // The new checkbox value is ignored. OnItemSelected toggles the flag instead,
                    // so the stored state flips on every change event.
                    builder.AddAttribute(10, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => OnItemSelected(item)));
                    builder.AddAttribute(11, "Enabled", IsEditable);
                    builder.CloseComponent();
                }
                else if (item.IsSelected)
                {
                    builder.AddMarkupContent(12, "<i class=\"fas fa-check-circle k-color-success\"></i>");
                }
                builder.CloseElement();

                builder.OpenElement(13, "td");
                builder.AddContent(14, item.CombinedOmadaKodikos);
                builder.CloseElement();

                builder.OpenElement(15, "td");
                // Renders KodikosTaldevel followed by AAEmfanisis in parentheses, each added as
                // encoded text.
                builder.AddContent(16, item.KodikosTaldevel);
                builder.AddContent(17, " (");
                builder.AddContent(18, item.AAEmfanisis);
                builder.AddContent(19, ")");
                builder.CloseElement();

                builder.OpenElement(20, "td");
                builder.AddContent(21, item.OmadasTyposPerigrafi);
                builder.CloseElement();

                builder.OpenElement(22, "td");
                builder.AddContent(23, item.Syntomografia);
                builder.CloseElement();

                builder.CloseElement();
            }
            builder.CloseElement();

            // Closes the table and then its column div, matching the two elements opened at the
            // top of this method.
            builder.CloseElement();
            builder.CloseElement();
        }
    }
}

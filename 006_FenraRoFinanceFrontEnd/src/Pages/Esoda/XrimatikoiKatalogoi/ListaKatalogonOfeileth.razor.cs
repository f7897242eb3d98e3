/*
 * Loads the XrimatikosKatalogosEggrafhInfoDto rows for the given OfeilethsId and EtosId and shows
 * them in a sortable grid, with a loader overlay while the request runs. OnInitializedAsync raises
 * IsLoading and asks for a render. It then awaits XrimatikiKatalogoiHttpSrv, copies the returned
 * rows into XrimatikosKatalogosEggrafes and clears the flag. BuildRenderTree reads both members on
 * every render: IsLoading decides whether the overlay is visible, and the list is the grid's Data.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi;
using FenraRo.Finance.FrontEnd.Services.Http;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.Finance.FrontEnd.Pages.Esoda.XrimatikoiKatalogoi
{
    [Layout(typeof(FrontEnd.Shared.Layouts.MainLayout))]
    public class ListaKatalogonOfeileth : ComponentBase
    {
        /// <summary>
        /// Passed to the service together with EtosId. Both are read only once, in
        /// OnInitializedAsync, so a later change to either does not start a new request here.
        /// </summary>
        [Parameter]
        public long OfeilethsId { get; set; }

        [Parameter]
        public int EtosId { get; set; }

        [Inject]
        private XrimatikiKatalogoiHttpService XrimatikiKatalogoiHttpSrv { get; set; }

        /// <summary>
        /// True from just before the request starts until its rows are stored. BuildRenderTree
        /// passes it to the loader container as Visible.
        /// </summary>
        private bool IsLoading { get; set; }

        /// <summary>
        /// Stays null until the first request completes, so renders before then give the grid null
        /// as Data.
        /// </summary>
        public List<XrimatikosKatalogosEggrafhInfoDto> XrimatikosKatalogosEggrafes { get; set; }

        protected override async Task OnInitializedAsync()
        {
            // Raising the flag and asking for a render before the await lets the overlay appear
            // while the request is still pending.
            IsLoading = true;
            StateHasChanged();

            // If this call throws, the lines below never run, so IsLoading is not reset and the
            // overlay stays visible.
            this.XrimatikosKatalogosEggrafes = (await XrimatikiKatalogoiHttpSrv.GetXrimatikosKatalogosEggrafesInfoByOfeilethsId(OfeilethsId, EtosId)).XrimatikosKatalogosEggrafesInfo.ToList();

            // Clearing the flag and rendering again hides the overlay and hands the filled list to
            // the grid.
            IsLoading = false;
            StateHasChanged();
        }

        /// <summary>
        /// Sequence numbers are literal constants because Blazor's diffing matches each source
        /// position by its number across renders. The nested fragments continue the count rather
        /// than restart it.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenComponent<TelerikLoaderContainer>(0);
            builder.AddComponentParameter(1, "Visible", IsLoading);
            builder.AddComponentParameter(2, "Text", null);
            builder.AddComponentParameter(3, "Class", "initial-data-loader");
            builder.AddComponentParameter(4, "OverlayThemeColor", "dark");
            // The Template replaces the container's own loader with a large pulsing TelerikLoader
            // in the Primary theme color.
            builder.AddComponentParameter(5, "Template", (RenderFragment)(loaderBuilder =>
            {
                loaderBuilder.OpenComponent<TelerikLoader>(6);
                loaderBuilder.AddComponentParameter(7, "Type", LoaderType.Pulsing);
                loaderBuilder.AddComponentParameter(8, "ThemeColor", "Primary");
                loaderBuilder.AddComponentParameter(9, "Size", "lg");
                loaderBuilder.CloseComponent();
            }));
            builder.CloseComponent();

            // Rows can be sorted one column at a time, and paging is off, so every row the service
            // returned is rendered at once.
            builder.OpenComponent<TelerikGrid<XrimatikosKatalogosEggrafhInfoDto>>(10);
            builder.AddComponentParameter(11, "Data", XrimatikosKatalogosEggrafes);
            builder.AddComponentParameter(12, "Sortable", true);
            builder.AddComponentParameter(13, "Pageable", false);
            builder.AddComponentParameter(14, "SortMode", SortMode.Single);
            builder.AddComponentParameter(15, "Resizable", true);
            builder.AddComponentParameter(16, "GridColumns", (RenderFragment)(columnsBuilder =>
            {
                // A template-only column with no Field. It prints Ναι when the row's TriplotipoID
                // has a value and Όχι when it is empty.
                columnsBuilder.OpenComponent<GridColumn>(17);
                columnsBuilder.AddComponentParameter(18, "Title", "Βεβαιωμένος");
                columnsBuilder.AddComponentParameter(19, "Template", (RenderFragment<object>)(context => templateBuilder =>
                {
                    var katalogos = (context as XrimatikosKatalogosEggrafhInfoDto);

                    templateBuilder.AddContent(20, katalogos.TriplotipoID.HasValue ? "Ναι" : "Όχι");
                }));
                columnsBuilder.CloseComponent();

                columnsBuilder.OpenComponent<GridColumn>(21);
                columnsBuilder.AddComponentParameter(22, "Title", "AA Καταλόγου");
                columnsBuilder.AddComponentParameter(23, "Field", "AAKatalogou");
                columnsBuilder.CloseComponent();

                columnsBuilder.OpenComponent<GridColumn>(24);
                columnsBuilder.AddComponentParameter(25, "Title", "AA Εγγραφής");
                columnsBuilder.AddComponentParameter(26, "Field", "AAXrisis");
                columnsBuilder.CloseComponent();

                columnsBuilder.OpenComponent<GridColumn>(27);
                columnsBuilder.AddComponentParameter(28, "Title", "Περιγραφή");
                columnsBuilder.AddComponentParameter(29, "Width", "500px");
                columnsBuilder.AddComponentParameter(30, "Field", "Perigrafi");
                columnsBuilder.CloseComponent();

                columnsBuilder.OpenComponent<GridColumn>(31);
                columnsBuilder.AddComponentParameter(32, "Title", "Συνολικό Ποσό");
                columnsBuilder.AddComponentParameter(33, "Field", "SinolikoPosoProsBebaiosi");
                columnsBuilder.CloseComponent();

                columnsBuilder.OpenComponent<GridColumn>(34);
                columnsBuilder.AddComponentParameter(35, "Title", "Διεγραμένο");
                columnsBuilder.AddComponentParameter(36, "Field", "SynoloDiagrafon");
                columnsBuilder.CloseComponent();

                columnsBuilder.OpenComponent<GridColumn>(37);
                columnsBuilder.AddComponentParameter(38, "Title", "Εισπραγμένο");
                columnsBuilder.AddComponentParameter(39, "Field", "SynoloEisprakseon");
                columnsBuilder.CloseComponent();

                columnsBuilder.OpenComponent<GridColumn>(40);
                columnsBuilder.AddComponentParameter(41, "Title", "Υπόλοιπο");
                columnsBuilder.AddComponentParameter(42, "Field", "YpolipoXreosis");
                columnsBuilder.CloseComponent();

                // Field names the bound property, while the Template decides the text shown in
                // each cell.
                columnsBuilder.OpenComponent<GridColumn>(43);
                columnsBuilder.AddComponentParameter(44, "Title", "Σε Διακανονισμό");
                columnsBuilder.AddComponentParameter(45, "Field", "HasDiakanonismo");
                columnsBuilder.AddComponentParameter(46, "Template", (RenderFragment<object>)(context => templateBuilder =>
                {
                    var katalogos = (context as XrimatikosKatalogosEggrafhInfoDto);

                    // Only a value equal to true prints Ναι. A false value prints Όχι, and so does
                    // null if the property is nullable.
                    templateBuilder.AddContent(47, katalogos.HasDiakanonismo == true ? "Ναι" : "Όχι");
                }));
                columnsBuilder.CloseComponent();
            }));
            // This markup is what the grid displays when it has no rows to show.
            builder.AddComponentParameter(48, "NoDataTemplate", (RenderFragment)(noDataBuilder =>
            {
                noDataBuilder.AddMarkupContent(49, "<strong>Δεν υπάρχουν εγγραφές.</strong>");
            }));
            builder.CloseComponent();
        }
    }
}

/*
 * Supplies the column definitions for a Telerik grid whose rows are ErgazomenosSnapshotDto
 * objects, choosing them from the name of the EkkremotitaDomainType parameter on every render.
 * Four listed names get four columns: an employee navigation link, the contract type, the contract
 * start date and the contract end date. Any other name gets only the employee link column. Each
 * column's template receives the row as an object, casts it to ErgazomenosSnapshotDto and renders
 * from its properties.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ekkremotites
{
    [Layout(typeof(LayoutChooser))]
    public class EkkremotitaErgazomenosColumnsSelector : ComponentBase
    {
        /// <summary>
        /// Must be set before the first render, because BuildRenderTree reads its Name with no null
        /// check.
        /// </summary>
        [Parameter]
        public EkkremotitaDomainType EkkremotitaDomainType { get; set; }

        public EkkremotitaErgazomenosColumnsSelector()
        {
        }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // These are exact, case-sensitive string comparisons, so a name such as "e3" or one
            // with trailing spaces falls to the else branch and shows only the employee column.
            if (EkkremotitaDomainType.Name == "E3"
                || EkkremotitaDomainType.Name == "E7"
                    || EkkremotitaDomainType.Name == "Εργαζόμενοι Χωρίς Ωράριο"
                     || EkkremotitaDomainType.Name == "Εργαζόμενοι Χωρίς Τοποθέτηση")
            {
                // Every sequence number is a distinct constant, which Blazor's diff uses to match
                // frames between renders. The else branch uses 29–36 instead of reusing 0–28, so
                // when the name changes the columns are swapped out rather than patched as if they
                // were the same columns.
                __builder.OpenComponent<GridColumn>(0);
                // Field names the row property the grid uses for sorting and filtering. The
                // Template attribute that follows decides what the cell actually shows.
                __builder.AddAttribute(1, "Field", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("Eponimo"));
                __builder.AddAttribute(2, "Title", "Εργαζόμενος");
                __builder.AddAttribute(3, "Width", "300px");
                __builder.AddAttribute(4, "Template", (RenderFragment<object>)((context) => (__builder2) =>
                {
                    // The grid passes each row as object, so it has to be cast back to the DTO
                    // before its properties can be read.
                    var data = context as ErgazomenosSnapshotDto;
                    __builder2.OpenComponent<ErgazomenosNavigation>(5);
                    // The navigation component gets both the row's id and the text built by
                    // GetErgazomenosDescription, so the cell shows that text rather than the bound
                    // Eponimo field.
                    __builder2.AddAttribute(6, "ErgazomenosId", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(data.ErgazomenosId));
                    __builder2.AddAttribute(7, "Text", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(data.GetErgazomenosDescription()));
                    __builder2.CloseComponent();
                }
                ));
                __builder.CloseComponent();

                __builder.AddMarkupContent(8, "\r\n        ");
                __builder.OpenComponent<GridColumn>(9);
                __builder.AddAttribute(10, "Field", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("EidosSymvasisPerigrafi"));
                __builder.AddAttribute(11, "Title", "Σύμβαση");
                __builder.AddAttribute(12, "Width", "150px");
                __builder.AddAttribute(13, "Template", (RenderFragment<object>)((context) => (__builder2) =>
                {
                    var data = context as ErgazomenosSnapshotDto;
                    __builder2.AddContent(14, data.EidosSymvasisPerigrafi);
                }
                ));
                __builder.CloseComponent();
                __builder.AddMarkupContent(15, "\r\n        ");
                __builder.OpenComponent<GridColumn>(16);
                __builder.AddAttribute(17, "Field", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("SymvasiStoicheioTeleutaioApo"));
                __builder.AddAttribute(18, "Title", "Σύμβαση Από");
                __builder.AddAttribute(19, "Width", "150px");
                __builder.AddAttribute(20, "Template", (RenderFragment<object>)((context) => (__builder2) =>
                {
                    var data = context as ErgazomenosSnapshotDto;
                    // A missing date makes ?. yield null, which renders an empty cell. Otherwise
                    // day 5 of month 3 prints as "05/03/" plus the four-digit year, and the "/" is
                    // replaced by the current culture's date separator.
                    __builder2.AddContent(21, data.SymvasiStoicheioTeleutaioApo?.ToString("dd/MM/yyyy"));
                }
                ));
                __builder.CloseComponent();
                __builder.AddMarkupContent(22, "\r\n        ");
                __builder.OpenComponent<GridColumn>(23);
                __builder.AddAttribute(24, "Field", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("SymvasiEos"));
                __builder.AddAttribute(25, "Title", "Σύμβαση Έως");
                __builder.AddAttribute(26, "Width", "150px");
                __builder.AddAttribute(27, "Template", (RenderFragment<object>)((context) => (__builder2) =>
                {
                    var data = context as ErgazomenosSnapshotDto;
                    __builder2.AddContent(28, data.SymvasiEos?.ToString("dd/MM/yyyy"));
                }
                ));
                __builder.CloseComponent();
            }
            else
            {
                // Default layout for all other domain types: only the employee link column, with
                // the same field, title and width as the first column above.
                __builder.OpenComponent<GridColumn>(29);
                __builder.AddAttribute(30, "Field", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>("Eponimo"));
                __builder.AddAttribute(31, "Title", "Εργαζόμενος");
                __builder.AddAttribute(32, "Width", "300px");
                __builder.AddAttribute(33, "Template", (RenderFragment<object>)((context) => (__builder2) =>
                {
                    var data = context as ErgazomenosSnapshotDto;
                    __builder2.OpenComponent<ErgazomenosNavigation>(34);
                    __builder2.AddAttribute(35, "ErgazomenosId", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<int?>(data.ErgazomenosId));
                    __builder2.AddAttribute(36, "Text", Microsoft.AspNetCore.Components.CompilerServices.RuntimeHelpers.TypeCheck<string>(data.GetErgazomenosDescription()));
                    __builder2.CloseComponent();
                }
                ));
                __builder.CloseComponent();
            }
        }
    }
}

/*
 * Shows an authorized user a fixed welcome card and, once loaded, a bar chart of grouped revenue
 * for the current year. OnInitializedAsync asks ApologismosHttpService for the year's data and
 * stores the result in ApologismosEsodonResponseDto. BuildRenderTree reads that property on each
 * render. While it is null only the welcome card is drawn, and once it is set the chart card is
 * added below.
 */
using System;
using System.Threading.Tasks;
using FenraRo.Finance.Core.Abstractions.Proypologismos.Apologismos;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.Shared.Layouts;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.Finance.FrontEnd.Pages;

/// <summary>
/// Served at the site root. The Authorize attribute limits the page to users who pass the app's
/// authorization setup.
/// </summary>
[Route("/")]
[Layout(typeof(MainLayout))]
[Authorize]
public class Home : ComponentBase
{
    [Inject] public NavigationManager NavigationManager { get; set; }
    /// <summary>
    /// Used only by OnInitializedAsync to fetch the chart data.
    /// </summary>
    [Inject] public ApologismosHttpService ApologismosHttpService { get; set; }
    /// <summary>
    /// Stays null until the fetch returns. BuildRenderTree treats null as the signal to leave out
    /// the whole chart card.
    /// </summary>
    protected ApologismosEsodonResponseDto? ApologismosEsodonResponseDto { get; set; }

    /// <summary>
    /// Each sequence number from 0 to 44 is fixed at its position and never reused. Blazor matches
    /// render frames between renders by these numbers, so they must stay unique and stable when
    /// markup is added or moved.
    /// </summary>
    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        __builder.OpenComponent<PageHeader>(0);
        __builder.AddComponentParameter(1, "Header", "  ");
        __builder.CloseComponent();
        __builder.AddMarkupContent(2, "\r\n\r\n");
        // The whole welcome card is emitted as one static markup frame with no bound values, so it
        // looks the same on every render.
        __builder.AddMarkupContent(3, "<div class=\"card\"><div class=\"card-body\"><h2>Οικονομική Διαχείριση</h2>\r\n\r\n        <p>\r\n            Καλώς ορίσατε στην Οικονομική Διαχείρηση Δήμων και ΟΤΑ, ένα καινοτόμο ολοκληρωμένο σύστημα υποστήριξης για την οικονομική διαχείριση δήμων.\r\n            Η δυναμική μας βασίζεται σε μια περιεκτική πρόταση προϊόντων και υπηρεσιών, από την πρόταση έως την υλοποίηση και υποστήριξη.\r\n            Επιδιώκουμε την άριστη εξυπηρέτηση του πελάτη, τη διαρκή ενημέρωση για τις εξελίξεις, την εισαγωγή καινοτομιών και την υποστήριξη σε κάθε στάδιο της διαδικασίας.\r\n            Η αξιοπιστία και η εμπιστοσύνη που διακρίνουν τις υπηρεσίες μας αποτελούν το θεμέλιο των σχέσεών μας με τους πελάτες.\r\n        </p>\r\n\r\n        <p>\r\n            Καλωσορίστε σε ένα περιβάλλον εξειδικευμένων λύσεων και υπηρεσιών, όπου ο στόχος μας είναι η υψηλή απόδοση και η απόλυτη ικανοποίησή σας.\r\n        </p></div></div>");

        // The first render runs while the fetch is still awaited, so on that pass this check is
        // false and the chart appears only on a later render.
        if (ApologismosEsodonResponseDto != null)
        {
            __builder.OpenElement(4, "div");
            __builder.AddAttribute(5, "class", "card  mt-1");
            __builder.OpenElement(6, "div");
            __builder.AddAttribute(7, "class", "card-body");
            __builder.OpenElement(8, "div");
            __builder.AddAttribute(9, "class", "row");
            __builder.OpenElement(10, "div");
            __builder.AddAttribute(11, "class", "col-12");
            __builder.OpenComponent<TelerikChart>(12);
            __builder.AddAttribute(13, "ChildContent", new RenderFragment(__builder2 =>
            {
                __builder2.OpenComponent<ChartTitle>(14);
                __builder2.AddComponentParameter(15, "Text", "Εισπράξεις Έτους");
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(16, "\r\n                        ");
                __builder2.OpenComponent<ChartTooltip>(17);
                // With Shared set, the tooltip lists the values of every series at the hovered
                // category together. Only one series is declared here.
                __builder2.AddComponentParameter(18, "Visible", true);
                __builder2.AddComponentParameter(19, "Shared", true);
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(20, "\r\n                        ");
                __builder2.OpenComponent<ChartLegend>(21);
                __builder2.AddComponentParameter(22, "Position", ChartLegendPosition.Bottom);
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(23, "\r\n                        ");
                __builder2.OpenComponent<ChartSeriesItems>(24);
                __builder2.AddAttribute(25, "ChildContent", new RenderFragment(__builder3 =>
                {
                    __builder3.OpenComponent<ChartSeries>(26);
                    __builder3.AddComponentParameter(27, "Type", ChartSeriesType.Bar);
                    // Field and CategoryField are given as property names, so they must match the
                    // names of the properties on each ChartItems element, or the bars get no
                    // values or labels.
                    __builder3.AddComponentParameter(28, "Data", ApologismosEsodonResponseDto.ChartItems);
                    __builder3.AddComponentParameter(29, "Field", "ItemValue");
                    __builder3.AddComponentParameter(30, "CategoryField", "Category");
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(31, "\r\n                        ");
                __builder2.OpenComponent<ChartValueAxes>(32);
                __builder2.AddAttribute(33, "ChildContent", new RenderFragment(__builder3 =>
                {
                    __builder3.OpenComponent<ChartValueAxis>(34);
                    __builder3.AddComponentParameter(35, "Name", "RevenueAxis");
                    __builder3.AddAttribute(36, "ChildContent", new RenderFragment(__builder4 =>
                {
                    __builder4.OpenComponent<ChartValueAxisTitle>(37);
                    __builder4.AddComponentParameter(38, "Text", "Έσοδα");
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(39, "\r\n                                ");
                    __builder4.OpenComponent<ChartValueAxisLabels>(40);
                    // {0:C} formats each axis value as currency using the current culture, so the
                    // same number can show a different symbol and separators in a different
                    // locale.
                    __builder4.AddComponentParameter(41, "Format", "{0:C}");
                    __builder4.CloseComponent();
                    __builder4.AddMarkupContent(42, "\r\n                                ");
                    __builder4.OpenComponent<ChartValueAxisMajorGridLines>(43);
                    __builder4.AddComponentParameter(44, "Visible", false);
                    __builder4.CloseComponent();
                }));
                    __builder3.CloseComponent();
                }));
                __builder2.CloseComponent();
            }));
            // These close calls undo the opens in reverse order: the chart, then col-12, row,
            // card-body and card. Their count must match the OpenElement calls above.
            __builder.CloseComponent();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
            __builder.CloseElement();
        }
    }

    protected override async Task OnInitializedAsync()
    {
        await base.OnInitializedAsync();
        // The year is the current year at the time the page is viewed. An
        // exception from the call fails initialization and the chart never appears.
        ApologismosEsodonResponseDto = await ApologismosHttpService.GetApologismoEsodonGrouped(DateTime.Today.Year.ToString());
        // Asks for a render so that BuildRenderTree runs with the DTO now set and adds the chart
        // card.
        StateHasChanged();
    }

    /// <summary>
    /// Blazor builds the component through this constructor and sets the [Inject] properties
    /// afterwards, so those properties are still null inside it.
    /// </summary>
    public Home()
    {
    }
}

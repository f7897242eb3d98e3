/*
 * Renders the Reports component with IsDev set and one kind in its combo list. It types a
 * description filter, then picks that kind in the multiselect. A report matching both filters must
 * remain and another must be gone, so choosing the kind does not drop the description filter.
 */
using Bunit;
using FenraRo.Blazor.NorlaVex;
using FenraRo.Blazor.NorlaVex.Components;
using FenraRo.Core.Models;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace FenraRo.Tests.NorlaVex;

/// <summary>
/// The reports list with its fixed sample reports (IsDev), with the services registered as the app does.
/// </summary>
public class ReportsTests : BunitContext
{
    public ReportsTests()
    {
        Services.AddNorlaVex(new Uri("http://localhost/"));
        Services.AddToaster();
        // Loose mode answers JavaScript calls that have no setup, so the widgets can render
        // without each call being planned.
        JSInterop.Mode = JSRuntimeMode.Loose;
    }

    [Fact]
    public void The_kind_filter_keeps_the_description_filter()
    {
        var cut = Render<Reports>(ps => ps
            .Add(p => p.IsDev, true)
            .Add(p => p.EidosComboList, [new ComboboxItemDto { Value = "91", DisplayText = "Ανάθεση" }]));

        cut.Find("input[name=Perigrafi]").Input("Ανάθεσης 2");
        cut.Find(".k-multiselect .form-control").Click();
        cut.Find("li.k-list-item").Click();

        Assert.Contains("ReportAnathesis2.docx", cut.Markup);
        Assert.DoesNotContain("ReportAnathesis3.docx", cut.Markup);
    }
}

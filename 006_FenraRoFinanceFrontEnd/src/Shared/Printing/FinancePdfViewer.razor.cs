/*
 * Loads the list of printable reports for a document type, selects one, and asks the supplied
 * print service for that report as PDF bytes, which it exposes through PdfSource together with a
 * loading flag. Initialization fetches the report list, picks the starting report and runs the
 * first load. Choosing another report, or calling RefreshReport with new filters, reloads through
 * the same LoadReport path. The filter panel's visibility is toggled here and passed to the parent
 * through a callback.
 */
#nullable disable
using FenraRo.Finance.Core.Abstractions;
using FenraRo.Finance.Core.Abstractions.Printing;
using Microsoft.AspNetCore.Components;
using FenraRo.Finance.FrontEnd.Services.Http;
using Telerik.Blazor.Components;
using FenraRo.Finance.Core.Abstractions.Subset;

namespace FenraRo.Finance.FrontEnd.Shared.Printing;

public partial class FinancePdfViewer : ComponentBase, IDisposable
{

    public byte[] PdfSource { get; set; }

    private bool disposedValue;

    [Parameter]
    public TiposEggrafou TyposEggrafouId { get; set; }

    [Parameter]
    public BaseHttpSeviceWithReports PrintHttpService { get; set; }

    [Parameter]
    public object EntityId { get; set; }

    [Parameter]
    public List<PropertyFilter> Filters { get; set; }

    [Parameter]
    public bool HasFilters { get; set; }

    [Parameter]
    public bool IsFiltersActive { get; set; } = true;

    [Parameter]
    public EventCallback<bool> ShowFilters { get; set; }

    public List<ReportDto> Ektypotika { get; set; }

    [Inject] private ReportsHttpService ReportsHttpService { get; set; }

    public TelerikSplitButton SplitButton { get; set; }

   

    public bool IsLoading { get; set; } = true;
   
    public int? SelectedEktypotikoId { get; set; }


    private TelerikPdfViewer PdfViewer { get; set; }

    public string SelectedEktypotikoText
    {
        get
        {
            // Returns the placeholder text when nothing is selected or when the selected Id is not
            // in Ektypotika.
            var item = SelectedEktypotikoId != null && Ektypotika.Any(x => x.Id == SelectedEktypotikoId.Value) ? Ektypotika.First(x => x.Id == SelectedEktypotikoId.Value) : null;
            return (item != null) ? item.Perigrafi : "Επιλέξτε εκτυπωτικό";
        }
    }

    private async Task OnEktypotikoChanged(int ektypotikoId)
    {
        // Picking the report that is already selected returns early, so the PDF is not fetched
        // again.
        if(SelectedEktypotikoId != null && SelectedEktypotikoId.Value == ektypotikoId)
        {
            return;
        }
        SelectedEktypotikoId = ektypotikoId;
        await LoadReport();
    }

    public async Task RefreshReport(List<PropertyFilter> filters)
    {
        Console.WriteLine("RefreshReport" + string.Join(",", filters.Select(x => x.PropertyName + " - " + x.Filter)));
        Filters = filters;
        await LoadReport();
    }

    private async Task LoadReport()
    {
        IsLoading = true;
        // The request asks for every row, from index 0 with length int.MaxValue. Null Filters are
        // sent as an empty list.
        var subsetRequest = new SubsetRequest()
        {
            Filters = Filters != null ? Filters : new List<PropertyFilter>(),
            StartIndex = 0,
            Length = int.MaxValue
        };


        // EntityId is passed as its string form, or as null when it is not set.
        var pdf = await PrintHttpService.GetPdf(TyposEggrafouId, (EntityId != null) ? EntityId.ToString() : null, subsetRequest, SelectedEktypotikoId);

        PdfSource = pdf;
        IsLoading = false;
        // Explicit re-render so the viewer picks up the new bytes and the cleared loading flag
        // after the await.
        StateHasChanged();
    }

    protected override async Task OnInitializedAsync()
    {
        Ektypotika = await ReportsHttpService.GetEktypotikaAsync(TyposEggrafouId);
        if(Ektypotika != null)
        {
            // A report marked IsDefault wins. Otherwise the lowest Id is used. For an empty list
            // the selection stays null, no PDF is requested, and IsLoading remains true.
            if (Ektypotika.Any(x => x.IsDefault == true))
                SelectedEktypotikoId = Ektypotika.Where(x => x.IsDefault == true).First().Id;
            else
                SelectedEktypotikoId = Ektypotika.OrderBy(x => x.Id).FirstOrDefault()?.Id;

            if (SelectedEktypotikoId != null)
                await LoadReport();
        }
       
        StateHasChanged();
    }

    public async Task OnShowFilters()
    {
        // Flips the local flag first, then passes the new value to the parent.
        IsFiltersActive = !IsFiltersActive;
        await ShowFilters.InvokeAsync(IsFiltersActive);
    }

    protected virtual void Dispose(bool disposing)
    {
        // Only records disposal. No resources are released here.
        if (!disposedValue)
        {
            disposedValue = true;
        }
    }

    public void Dispose()
    {
        Dispose(disposing: true);
        GC.SuppressFinalize(this);
    }
}

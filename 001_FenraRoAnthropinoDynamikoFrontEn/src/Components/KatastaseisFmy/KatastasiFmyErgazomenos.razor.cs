using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.KatastaseisFmy;

/// <summary>
/// One employee's rows of an FMY statement, by type of earnings, as the statement's employees list
/// opens them: each row's amounts can be corrected and saved.
/// </summary>
public partial class KatastasiFmyErgazomenos : ComponentBase
{
    [Parameter] public int KatastasiFmyId { get; set; }

    [Parameter] public int ErgazomenosId { get; set; }

    [Inject] public KatastasiFmyHttpService KatastasiFmyHttpService { get; set; }

    public List<KatastasiFmyErgazomenosDto> Synola { get; set; }

    protected override async Task OnParametersSetAsync()
    {
        Synola = await KatastasiFmyHttpService.GetSynolaFmyErgazomenou(KatastasiFmyId, ErgazomenosId);
    }

    private async Task UpdateHandler(GridCommandEventArgs args)
    {
        var synolo = (KatastasiFmyErgazomenosDto)args.Item;
        var saved = await KatastasiFmyHttpService.UpdateKatastasiFmyErgazomenos(synolo);
        if (saved != null)
        {
            Synola = await KatastasiFmyHttpService.GetSynolaFmyErgazomenou(KatastasiFmyId, ErgazomenosId);
        }
    }
}

using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.Eap;

/// <summary>
/// The form of an EAP deductions fund, opened by its list with the fund to edit (Id 0 for a new
/// one); a new fund takes the Id it was stored under, so the next save updates it.
/// </summary>
public partial class ForeisEapDetail
{
    [Inject] public EapForeisHttpService EapForeisHttpService { get; set; }

    [Parameter] public EapForeasKratiseonDto Model { get; set; }

    private async Task OnSaveClicked()
    {
        var saved = Model.Id > 0 ? await EapForeisHttpService.Update(Model) : await EapForeisHttpService.Create(Model);
        if (saved != null)
            Model.Id = saved.Id;
    }
}

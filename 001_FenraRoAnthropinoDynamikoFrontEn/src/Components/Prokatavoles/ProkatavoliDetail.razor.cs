using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Prokatavoles;

/// <summary>
/// Form of one salary advance, opened by ProkatavolesList in its dialog: a ProkatavoliId of 0 is a
/// new advance for the employee, any other value is loaded for editing.
/// </summary>
[Authorize]
public partial class ProkatavoliDetail : ComponentBase
{
    [Parameter] public int ProkatavoliId { get; set; }

    [Parameter] public int ErgazomenosId { get; set; }

    [Inject] public ProkatavoliHttpService ProkatavoliHttpService { get; set; }

    public ProkatavoliDto Model { get; set; }

    protected override async Task OnInitializedAsync()
    {
        Model = ProkatavoliId == 0
            ? new ProkatavoliDto() { ErgazomenosId = ErgazomenosId, ImerominiaProkatavolis = DateTime.Today }
            : await ProkatavoliHttpService.GetById(ProkatavoliId);
    }

    public async Task OnSaveClicked()
    {
        var result = Model.Id == 0 ? await ProkatavoliHttpService.Create(Model) : await ProkatavoliHttpService.Update(Model);
        if (result != null)
        {
            Model = result;
        }
    }
}

using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi;

/// <summary>
/// The form of a payroll calculation group, opened by its list with the group's Id (0 for a new
/// one): its name, accounting code, whether it is active, its comments and its contract
/// parameters, saved together.
/// </summary>
public partial class OmadaYpologismouMisthodosiasDetail
{
    [Inject] public OmadaYpologismouMisthodosiasHttpService OmadaYpologismouMisthodosiasHttpService { get; set; }

    [Parameter] public int ModelId { get; set; }

    public OmadaYpologismouMisthodosiasDto Model { get; set; }

    /// <summary>
    /// The contract parameters the list below edits in place; saved with the group.
    /// </summary>
    public List<SymvasiParametroiYpologismouMisthodosiasDto> Parametroi { get; set; }

    private int? loadedModelId;

    protected override async Task OnParametersSetAsync()
    {
        if (loadedModelId == ModelId)
            return;
        loadedModelId = ModelId;

        Model = ModelId > 0
            ? await OmadaYpologismouMisthodosiasHttpService.GetById(ModelId)
            : new OmadaYpologismouMisthodosiasDto { Energo = true };
        Parametroi = Model?.SymvasiParametroiYpologismouMisthodosiasDtos?.ToList() ?? new();
    }

    private async Task OnSaveClicked()
    {
        Model.SymvasiParametroiYpologismouMisthodosiasDtos = Parametroi;
        var saved = Model.Id > 0
            ? await OmadaYpologismouMisthodosiasHttpService.Update(Model)
            : await OmadaYpologismouMisthodosiasHttpService.Create(Model);
        if (saved != null)
        {
            Model = saved;
            Parametroi = Model.SymvasiParametroiYpologismouMisthodosiasDtos?.ToList() ?? new();
        }
    }
}

/*
 * Code-behind for a login-protected page that shows and saves one holiday record chosen by its
 * route id. On start it loads the holiday-type and holiday-kind option lists, then either builds a
 * new record or fetches the existing one. Saving creates or updates depending on whether the model
 * still has id 0.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi;


[Authorize]
[Layout(typeof(LayoutChooser))]
[Route("/Diaxeirisi/Argia/{ArgiaId:int}")]
public partial class ArgiaDetail
{
    [Parameter] public int? ArgiaId { get; set; }


    [Inject] private ArgiaHttpService _argiaHttpService { get; set; }
    [Inject] private NavigationManager _navigationManager { get; set; }
    [Inject] private PairsProsopikoHttpService _pairsHttpService { get; set; }

    public ArgiaDto Model { get; set; } = new ArgiaDto();
    public bool IsLoading { get; set; }

    public List<Pair<int, string>> TypoiArgias { get; set; }
    public List<Pair<int, string>> EidiArgias { get; set; }

    protected override async Task OnInitializedAsync()
    {
        // IsLoading stays true across all three awaited calls and is cleared only after Model has
        // been replaced.
        IsLoading = true;
        TypoiArgias = await _pairsHttpService.GetEnumPairs(nameof(TyposArgias));
        EidiArgias = await _pairsHttpService.GetEidiArgias();

        // An id of 0 means a new holiday: it starts with today's date and TyposArgias.Argia
        // instead of being loaded.
        if (ArgiaId == 0)
        {
            Model = new ArgiaDto
            {
                Imerominia = DateTime.Now,
                TyposArgias = TyposArgias.Argia
            };
        }
        else
        {
            // Any non-zero id is fetched from the service and replaces the empty default model.
            Model = await _argiaHttpService.GetById(ArgiaId.Value);
        }
        IsLoading = false;
    }

    public async Task OnSaveClicked()
    {
        // Model.Id stays 0 until a create succeeds, so it decides between Create and Update.
        if (Model.Id == 0)
        {
            var created = await _argiaHttpService.Create(Model);
            if (created != null)
            {
                Model = created;
                // After creation the URL switches to the new id without a full reload, so later
                // saves go through Update.
                _navigationManager.NavigateTo($"/Diaxeirisi/Argia/{Model.Id}", false);
            }
        }
        else
        {
            // If Update returns null, the edited model is kept so the user's input is not lost.
            Model = await _argiaHttpService.Update(Model) ?? Model;
        }
    }
}

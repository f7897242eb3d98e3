/*
 * Blazor detail page for one contract type's payroll settings, reached by an integer id in the
 * route. On initialisation it loads, one after another, the lookup lists for its dropdowns and the
 * scales in use, then fetches the record or starts a blank one. The three nullable int properties
 * let int-keyed dropdowns bind to the model's enum fields. Save creates or updates depending on
 * the model's Id, and delete removes the record and returns to the list page. IsLoading is raised
 * around each server call.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Authorization;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi;

[Authorize]
[Layout(typeof(LayoutChooser))]
[Route("/Diaxeirisi/EidosSymvasisMisthodosia/{EidosSymvasisId:int}/")]
public partial class EidosSymvasisMisthodosiaDetail
{
    #region Parameters
    [Parameter] public int EidosSymvasisId { get; set; }
    #endregion

    #region Injections
    [Inject] private EidosSymvasisMisthodosiaHttpService EidosSymvasisMisthodosiaHttpService { get; set; } = null!;
    [Inject] private PairsProsopikoHttpService PairsHttpService { get; set; } = null!;
    [Inject] private PairsMisthodosiaHttpService PairsMisthodosiaHttpService { get; set; } = null!;
    [Inject] private YpologismosHttpService YpologismosHttpService { get; set; } = null!;
    [Inject] private NavigationManager NavigationManager { get; set; } = null!;
    #endregion

    public EidosSymvasisMisthodosiaDetailDto Model { get; set; } = null!;
    public bool IsLoading { get; set; }

    public List<Pair<int, string>> ScheseisErgasias { get; set; } = null!;
    public List<Pair<int, string>> EapAbDekapenthimera { get; set; } = null!;

    public List<Pair<int, string>> AstheneiaTropoiPerikopisImeromisthiou { get; set; } = null!;

    public List<Pair<ApdKatigoria?, string>> ApdKatigories { get; set; } = null!;
    
    public List<Pair<int, string>> EapEidiSymvasisPairs { get; set; } = null!;

    public List<Pair<int, string>> EidiMisthodosias { get; set; } = null!;
    public List<KlimakioDto> Klimakia { get; set; } = null!;

    public bool IsDeleteDialogOpen { get; set; }
    /// <summary>
    /// Getter yields null while Model is not yet loaded; the setter ignores null, so clearing the
    /// dropdown keeps the previous enum value instead of failing the cast.
    /// </summary>
    public int? SchesiErgasiasId
    {
        get
        {
            return (int?)Model?.SchesiErgasias;
        }
        set
        {
            if (Model == null || value == null) return;

            Model.SchesiErgasias = (SchesiErgasias)value;
        }
    }

    /// <summary>
    /// Same int-to-enum bridge as SchesiErgasiasId, for the fortnight field.
    /// </summary>
    public int? EapAbDekapenthimeroId
    {
        get
        {
            return (int?)Model?.EapAbDekapenthimero;
        }
        set
        {
            if (Model == null || value == null) return;

            Model.EapAbDekapenthimero = (EapAbDekapenthimero)value;
        }
    }

    /// <summary>
    /// Same bridge again, for the sick-leave wage-cut mode.
    /// </summary>
    public int? AstheneiaTroposPerikopisImeromisthiouId
    {
        get
        {
            return (int?)Model?.AstheneiaTroposPerikopisImeromisthiou;
        }
        set
        {
            if (Model == null || value == null) return;

            Model.AstheneiaTroposPerikopisImeromisthiou = (AstheneiaTroposPerikopisImeromisthiou)value;
        }
    }


    protected override async Task OnInitializedAsync()
    {
        IsLoading = true;

        // Lookup calls run in sequence; each await finishes before the next request starts.
        ScheseisErgasias = await PairsHttpService.GetEnumPairs("SchesiErgasias");
       
        EapAbDekapenthimera = await PairsHttpService.GetEnumPairs("EapAbDekapenthimero");
        
        AstheneiaTropoiPerikopisImeromisthiou = await PairsHttpService.GetEnumPairs("AstheneiaTroposPerikopisImeromisthiou");
        
        // Keys are turned into nullable enum values so the list binds straight to the model's
        // category field; a null label becomes an empty string.
        ApdKatigories = (await PairsHttpService.GetEnumPairs("ApdKatigoria")).Select(x => new Pair<ApdKatigoria?, string>((ApdKatigoria?)x.Key, x.Value ?? "")).ToList();
        
        EapEidiSymvasisPairs = await PairsMisthodosiaHttpService.GetEapEidiSymvasis();
        
        EidiMisthodosias = await PairsMisthodosiaHttpService.GetEidiMistodosiasAsync();

        Klimakia = await YpologismosHttpService.GetAllUsedKlimakia();
        
        // Any id of zero or less opens an empty form, for example route
        // /Diaxeirisi/EidosSymvasisMisthodosia/0/ gives a new DTO with Id 0.
        Model = EidosSymvasisId > 0 ? await EidosSymvasisMisthodosiaHttpService.GetById(EidosSymvasisId) : new EidosSymvasisMisthodosiaDetailDto();

        IsLoading = false;
    }

    protected async Task OnSaveClicked()
    {
        IsLoading = true;

        // The returned DTO replaces Model, so if the server gives it a non-zero Id, a second click
        // on Save goes to Update rather than creating again.
        Model = Model.Id == 0 ? await EidosSymvasisMisthodosiaHttpService.Create(Model) : await EidosSymvasisMisthodosiaHttpService.Update(Model);

        IsLoading = false;
    }

    protected async Task OnDeleteClicked()
    {
        IsLoading = true;

        await EidosSymvasisMisthodosiaHttpService.Delete(Model.Id);

        IsLoading = false;

        // Navigation happens only after Delete has been awaited, since the record shown no longer
        // exists.
        NavigationManager.NavigateTo("/Diaxeirisi/EidosSymvasisMisthodosia");
    }
}

/*
 * Code-behind for a Blazor page that creates or shows a KleisimoTameiou record. OnInitializedAsync
 * first loads the series and reason lookups from the Grammateia and Triplotipa services, then
 * LoadModel builds the model, and then the two menus are built from it. With no GrammatioId a new
 * dto is filled from KleisimoTameiouOptionsDto, and one of two pickers opens at once. With a
 * GrammatioId the saved record is fetched. The modal flags are shared page state: the init code,
 * the menu handlers and the selection callback set them and then call StateHasChanged. OnSubmit
 * swaps in the saved entry and rebuilds the menus so their enabled states match it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.JSInterop;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor.Components;
using FenraRo.Core.Models.Common;
using FenraRo.Finance.Core.Abstractions;
using FenraRo.Finance.Core.Abstractions.FilterCriteria;
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using FenraRo.Finance.Core.Abstractions.KleisimoTameiou;
using FenraRo.Finance.Core.Abstractions.Printing;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.ViewModels;
using FenraRo.Finance.FrontEnd.Shared.Layouts;
using FenraRo.Finance.FrontEnd.Shared.Controls;
using FenraRo.Finance.FrontEnd.Shared.Printing;
using FenraRo.Finance.Core.Abstractions.Grammatia;
using FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon;
using FenraRo.Finance.Core.Abstractions.Oikothen;
using FenraRo.Finance.FrontEnd.Pages.Esoda.Apodeixeis;
using FenraRo.Finance.FrontEnd.Pages.Esoda.Oikothen;
using FenraRo.Finance.FrontEnd.Pages.Tameio.Grammateia;
using FenraRo.Finance.FrontEnd.Pages.Tameio.Triplotipa;
using FenraRo.Finance.Core.Abstractions.Triplotipa;
using Microsoft.AspNetCore.Components.Forms;
using FenraRo.Finance.Core.Abstractions.UiElements;

namespace FenraRo.Finance.FrontEnd.Pages.Tameio.KleisimoTameiou;

public partial class KleisimoTameiouDetail(){
    #region Property Injection
    /// <summary>
    /// Created only in LoadModel, and only when Model is non-null, so it stays null if the fetch
    /// returns nothing.
    /// </summary>
    private EditContext? EditContext;
    [Inject] private KleisimoTameiouHttpService KleisimoTameiouHttpService { get; set; }
    [Inject] private TriplotipaHttpService TriplotipaHttpService { get; set; } 
    [Inject] private GrammateiaHttpService GrammateiaHttpService { get; set; } 
    [Inject] private ApodeixeisEsodonHttpService ApodeixeisEsodonHttpService { get; set; }
    [Inject] private OptionsHttpService SettingsHttpService { get; set; }
    
    [Inject] private IToaster ToasterSrv { get; set; }

    #endregion

    #region Parameters

    /// <summary>
    /// Null or 0 puts the page in create mode in LoadModel; any other value loads that record.
    /// </summary>
    [Parameter] public long? GrammatioId { get; set; }
    public KleisimoTameiouDto? Model { get; set; }
    
    public bool IsSelectApodeixeisModalOpen { get; set; } = false;
    public bool IsOikothenModalOpen { get; set; } = false;
    public bool IsPrintingModalOpen { get; set; } = false;
    
    private bool IsGrammatioModalOpen { get; set; } = false;
    private bool IsTriplotipoModalOpen { get; set; } = false;
    private bool IsApodeixeisModalOpen { get; set; } = false;

    private bool IsLoading { get; set; } = true;
    /// <summary>
    /// Set true only on the create path of LoadModel. It makes OnInitializedAsync open a picker
    /// automatically, and OnApodeixeisSelected clears it.
    /// </summary>
    private bool IsFirstLoadOnCreate { get; set; } = false;
    
    private bool OikothenForAkirosiExist { get; set; } = false;
    /// <summary>
    /// Also true when Model is null, because the null-conditional access yields null.
    /// </summary>
    private bool IsNew => Model?.GrammatioId == null;
    
    /// <summary>
    /// Falls back to Esoda_GrammatioEispraxhs until a print menu item sets SelectedEktiposi.
    /// </summary>
    public TiposEggrafou TyposEgrafouId => SelectedEktiposi ?? TiposEggrafou.Esoda_GrammatioEispraxhs;
    public TiposEggrafou? SelectedEktiposi { get; set; }
    private List<MenuItem> EnergeiesMenu{ get; set; }
    private List<MenuItem> EktiposeisMenu{ get; set; }
    private int? PistosiTrapezaId { get; set; }
    
    
    
    /// <summary>
    /// Fetched only on the create path, so it stays null when an existing record is opened.
    /// </summary>
    private KleisimoTameiouOptionsDto? Options { get; set; }

    #endregion

    #region Properties

    private IList<SeiraGramatiouDto> SeiresGramatiou { get; set; } = new List<SeiraGramatiouDto>();
    private IList<SeiraTriplotipouDto> SeiresTriplotipou { get; set; } = new List<SeiraTriplotipouDto>();
    private IList<AitiologiaGrammatiouDto> AitiologiesGrammatiou { get; set; } = new List<AitiologiaGrammatiouDto>();
    private IList<AitiologiaTriplotipouDto> AitiologiesTriplotipou { get; set; } = new List<AitiologiaTriplotipouDto>();
    
    /// <summary>
    /// HasGrammatio=false is always applied. Unless Options.ShowAkires is true, EinaiEgkyro=true
    /// and IsAkyrotiko=false are added. Example: on an existing record Options is null, showAkires
    /// is null, and all three filters are returned.
    /// </summary>
    private List<FilterCriteriaDto> PreDefinedFilterCriteriaForSelectApodeixeis
    {
        get
        {
            // Each filter is taken from its own new ApodeixeisEsodonFilters instance, and its
            // Value is set on that object before it is returned.
            var filter1 = new ApodeixeisEsodonFilters().HasGrammatio;
            filter1.Value = false;
            
            var showAkires = Options?.ShowAkires;
            
            if (showAkires == null || showAkires == false)
            {
                var filter2 = new ApodeixeisEsodonFilters().EinaiEgkyro;
                filter2.Value = true;
                
                var filter3 = new ApodeixeisEsodonFilters().IsAkyrotiko;
                filter3.Value = false;
                
                return [filter1, filter2, filter3];
            }

            return [filter1];
        }
    }
    
    /// <summary>
    /// Fixed three-filter set for the Oikothen list: no ApodeixH, valid and not akyrotiko. It does
    /// not depend on Options.
    /// </summary>
    private List<FilterCriteriaDto> PreDefinedFilterCriteriaForOikothenList
    {
        get
        {
            var filter1 = new OikothenFilters().HasApodeixh;
            filter1.Value = false;

            var filter2 = new OikothenFilters().EinaiEgkyro;
            filter2.Value = true;

            var filter3 = new OikothenFilters().IsAkyrotiko;
            filter3.Value = false;

            return [filter1, filter2, filter3];
        }
    }
    
    #endregion

    /// <summary>
    /// The lookups load before the model, and the menus are built after LoadModel, because
    /// LoadEnergeiesMenu reads Model and OikothenForAkirosiExist.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        IsLoading = true;

        // The four lookup calls are awaited one after another, not concurrently.
        SeiresGramatiou = await GrammateiaHttpService.GetSeires();
        SeiresTriplotipou = await TriplotipaHttpService.GetSeires();
        
        AitiologiesGrammatiou = await GrammateiaHttpService.GetAitiologies();
        AitiologiesTriplotipou = await TriplotipaHttpService.GetAitiologies();
        
        await LoadModel();
        LoadEnergeiesMenu();
        LoadEktiposeisMenu();

        IsLoading = false;
        // Automatic opening happens only for a new record. If Oikothen awaiting akirosi exist,
        // that list opens instead of the receipt picker.
        if (IsFirstLoadOnCreate)
        {
            if (OikothenForAkirosiExist)
            {
                IsOikothenModalOpen = true;
            }
            else
            {
                // With no stray cash entries, the receipt picker opens directly.
                IsSelectApodeixeisModalOpen = true;
            }
        }

        StateHasChanged();
    }

    private async Task LoadModel()
    {
        if (GrammatioId == null || GrammatioId == 0)
        {
            // Options and the Oikothen check are loaded only here. On an existing record
            // OikothenForAkirosiExist therefore stays false, and its menu entry stays disabled.
            Options = await SettingsHttpService.GetKleisimoTameiouOptions();
            OikothenForAkirosiExist = await KleisimoTameiouHttpService.GetOikothenForAkirosExists();
            
            Model = new KleisimoTameiouDto();
            // Must run after both Model and Options are assigned. Otherwise SetDefaultValues
            // returns early and leaves the new dto without defaults.
            SetDefaultValues();
            IsFirstLoadOnCreate = true;
        }
        else
        {
            Model = await KleisimoTameiouHttpService.GetByGrammatioIdAsync(GrammatioId);
        }

        if (Model != null)
        {
            EditContext = new EditContext(Model);
        }
    }

    /// <summary>
    /// Copies the configured series, reasons, descriptions, payment method and bank account into a
    /// new dto and sets the issue date to today. It does nothing if either object is missing.
    /// </summary>
    private void SetDefaultValues()
    {
        if(Model == null || Options == null)
        {
            return;
        }
        Model.HmeromhniaEkdoshs = DateTime.Today;
        Model.SeiraTriplotipouId = Options.SeiraTriplotipouId;
        Model.SeiraGrammatiouId = Options.SeiraGrammatiouId;
        Model.AitiologiaGrammatiouId = Options.AitiologiaGrammatiouId;
        Model.AitiologiaTriplotipouId = Options.AitiologiaTriplotipouId;
        Model.PerigrafiGrammatiou = Options.AitiologiaGrammatiou;
        Model.PerigrafiTriplotipou = Options.AitiologiaTriplotipou;
        Model.TroposEispraxhsId = (short?)Options.TroposEispraksisGrammatiouId;
        Model.TrapezikosLogariasmosId = Options.TrapezikosLogariasmosId;
    }
    
    /// <summary>
    /// A null selection leaves ApodeixhIds unchanged, but the picker still closes. Ids are
    /// deduplicated, so rows with Ids 5, 5, 7 give [5, 7].
    /// </summary>
    public async Task OnApodeixeisSelected(IList<ApodeixhEsodonListDto> apodeixeis)
    {
        if (apodeixeis!=null)
        {
            Model.ApodeixhIds = apodeixeis.Select(x => x.Id).Distinct().ToList();
        }

        IsSelectApodeixeisModalOpen = false;
        IsFirstLoadOnCreate = false;
        StateHasChanged();
    }
    
    /// <summary>
    /// The three checks on the response are separate. A null response shows a generic error.
    /// Success replaces Model with response.Entry. Any other status shows the server message.
    /// </summary>
    private async Task OnSubmit()
    {
        IsLoading = true;

        var response = await KleisimoTameiouHttpService.Save(Model);
        if (response == null)
        {
            ToasterSrv.Error($"Σφάλμα στην αποθήκευση.");
        }

        if (response != null && response.StatusCode == MethodStatusCode.Success)
        {
            // The menus are rebuilt from the returned entry. Once GrammatioId has a value, IsNew
            // becomes false, which enables the show entries and disables "Επιλογή Αποδείξεων".
            Model = response.Entry;
            LoadEnergeiesMenu();
            LoadEktiposeisMenu();
            ToasterSrv.Success($"Η αποθήκευση ολοκληρώθηκε.");
        }

        if (response != null && response.StatusCode != MethodStatusCode.Success)
        {
            ToasterSrv.Error($"Σφάλμα στην αποθήκευση. {response.Message}");
        }

        IsLoading = false;
        StateHasChanged();
    }
    
    /// <summary>
    /// A null item is ignored. SectionId is cast to TiposEggrafou, so print menu section ids must
    /// be TiposEggrafou values. TyposEgrafouId returns this choice for the printing modal.
    /// </summary>
    private async Task OnEktyposeisMenuItemClicked(MenuItem? item)
    {
        if (item != null)
        {
            SelectedEktiposi = (TiposEggrafou)item.SectionId!;
            IsPrintingModalOpen = true;
            StateHasChanged();
        }
    }

    /// <summary>
    /// Choosing a new payment method clears the bank account, so an account picked under the
    /// previous method is not kept.
    /// </summary>
    private  void OnTrapoposEispraxisChanged(short res)
    {
        Model.TroposEispraxhsId = res;
        Model.TrapezikosLogariasmosId = null;
    }
    
    /// <summary>
    /// A null account clears the id.
    /// </summary>
    private void OnTrapezikosLogarismosChanged(TrapezikosLogariasmosDto model)
    {
        Model.TrapezikosLogariasmosId = model?.Id;
        StateHasChanged();
    }

    /// <summary>
    /// Only usable once the record has a GrammatioId, because .Value on a null long? throws
    /// InvalidOperationException.
    /// </summary>
    private List<FilterCriteriaDto> PreDefinedFilterListasApodeixeonCriteria
    {
        get
        {
            var filter1 = new ApodeixeisEsodonFilters().GrammatioId;
            filter1.IsSelected = true;
            filter1.Value = Model.GrammatioId!.Value;

            return [filter1];
        }
    }
   
    /// <summary>
    /// The menu entries are enabled by state. The grammatio view and receipts list need
    /// GrammatioId, the triplotipo view needs TriplotipoId, receipt selection is allowed only while
    /// IsNew, and the Oikothen entry needs the create-mode check to have found some.
    /// </summary>
    private void LoadEnergeiesMenu()
    {
        EnergeiesMenu = new List<MenuItem>
        {
            new MenuItem
            {
                Title = "Εμφάνιση γραμματίου", SectionId = (int)EnergiesMenuOptions.ShowGrammatio,
                IsDisabled = !Model.GrammatioId.HasValue
            },
            new MenuItem
            {
                Title = "Εμφάνιση τριπλοτύπου", SectionId = (int)EnergiesMenuOptions.ShowTriplotipo,
                IsDisabled = !Model.TriplotipoId.HasValue
            },
            new MenuItem
            {
                Title = "Εμφάνιση λίστας αποδείξεων", SectionId = (int)EnergiesMenuOptions.ShowApodeixeisList,
                IsDisabled = !Model.GrammatioId.HasValue
            },
            new MenuItem
            {
                Title = "Επιλογή Αποδείξεων", SectionId = (int)EnergiesMenuOptions.SelectApodeixeis,
                IsDisabled = !IsNew
            },
            new MenuItem
            {
                Title = "Εμφάνιση οίκοθεν προς ακύρωση", SectionId = (int)EnergiesMenuOptions.ShowOikothenForAkirosi,
                IsDisabled = !OikothenForAkirosiExist
            }
        };
    }
    
    private void LoadEktiposeisMenu()
    {
        EktiposeisMenu = KleisimoTameiouHttpService.GetEktyposeisMenu(false);
    }
   
    /// <summary>
    /// item is dereferenced without a null check, so callers must pass a non-null item. A SectionId
    /// matching no option opens nothing but still re-renders.
    /// </summary>
    private async Task OnEnergeiesMenuItemClicked(MenuItem? item)
    {
        EnergiesMenuOptions? option = (EnergiesMenuOptions)item.SectionId!;
        switch (option)
        {
            case EnergiesMenuOptions.ShowGrammatio:
                IsGrammatioModalOpen = true;
                break;
            case EnergiesMenuOptions.ShowTriplotipo:
                IsTriplotipoModalOpen = true;
                break;
            case EnergiesMenuOptions.ShowApodeixeisList:
                IsApodeixeisModalOpen = true;
                break;
            case EnergiesMenuOptions.SelectApodeixeis:
                IsSelectApodeixeisModalOpen = true;
                break;
            case EnergiesMenuOptions.ShowOikothenForAkirosi:
                IsOikothenModalOpen = true;
                break;
        }
        
        StateHasChanged();
    }
    
    

    /// <summary>
    /// Returns an empty list while loading or without a model. Otherwise it always returns the
    /// single "Έγκυρο" badge, whatever the model holds.
    /// </summary>
    private List<EntityStatePreviewItem> GetEntityStates()
    {
        var result = new List<EntityStatePreviewItem>();
        if(IsLoading || Model == null)
        {
            return result;
        }
        
        result.Add(new EntityStatePreviewItem { Color = ThemeColor.success, Icon = StatusIcons.Valid, Perigrafi = "Έγκυρο" });
        
        return result;
    }
    
    /// <summary>
    /// These values are the SectionIds given in LoadEnergeiesMenu, and OnEnergeiesMenuItemClicked
    /// casts them back, so both must stay in step.
    /// </summary>
    private enum EnergiesMenuOptions
    {
        ShowGrammatio = 1,
        ShowTriplotipo = 2,
        ShowApodeixeisList=3,
        SelectApodeixeis = 4,
        ShowOikothenForAkirosi = 5
    }
}

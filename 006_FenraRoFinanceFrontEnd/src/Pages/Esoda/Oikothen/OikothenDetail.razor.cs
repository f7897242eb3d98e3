/*
 * Drives a page that shows and edits one Oikothen record together with its grid of entry rows. On
 * start it loads the options first, then the KA list (served from local storage and filled from
 * the HTTP service when that is empty), then the record itself, and finally the actions menu,
 * which reads the record's state. Every action that changes the record replaces Model, recomputes
 * IsEditDisabled and OfeilethsModel, and rebuilds the menu. Grid handlers change Model.Entries
 * only in memory. OnSubmit validates the record, sends it all to the server, takes the saved copy
 * back as Model, and then offers any missing automatic deductions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using FenraRo.Core;
using FenraRo.Core.Models.Common;
using FenraRo.Core.Models.Http;
using FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon;
using FenraRo.Finance.Core.Abstractions.Krathseis;
using FenraRo.Finance.Core.Abstractions.Oikothen;
using FenraRo.Finance.Core.Abstractions.Printing;
using FenraRo.Finance.Core.Abstractions.Proypologismos.KAEsodon;
using FenraRo.Finance.Core.Abstractions.UiElements;
using FenraRo.Finance.FrontEnd.Pages.Esoda.Apodeixeis;
using FenraRo.Finance.FrontEnd.Pages.Esoda.Apodeixeis.AddXreoseis;
using FenraRo.Finance.FrontEnd.Pages.Esoda.Shared.Controls;
using FenraRo.Finance.FrontEnd.Services.Data;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.Shared.Controls;
using FenraRo.Finance.FrontEnd.Shared.Layouts;
using FenraRo.Finance.FrontEnd.Shared.Printing;
using FenraRo.Finance.FrontEnd.ViewModels;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.JSInterop;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.FontIcons;

namespace FenraRo.Finance.FrontEnd.Pages.Esoda.Oikothen;

[Authorize]
[Route("/esoda/oikothen/{OikothenId:long}")]
public partial class OikothenDetail : ComponentBase
{
    /// <summary>
    /// A value of 0 makes LoadModel build a new unsaved record. Any other value is fetched from the
    /// server, passed to GetById through Convert.ToInt32.
    /// </summary>
    [Parameter] public long? OikothenId { get; set; }
    [Parameter] public EventCallback<bool> CloseModal { get; set; }


    [Inject] private IJSRuntime           JSRuntime       { get; set; } = default!;
    [Inject] private IToaster             ToasterSrv      { get; set; } = default!;
    [Inject] private CrudHttpClient       CrudHttpClient  { get; set; } = default!;
    [Inject] private KaEsodonDataService  KaEsodonDataService { get; set; } = default!;
    [Inject] private KaEsodonHttpService  KaEsodonHttpService { get; set; } = default!;
    [Inject] private KrathseisEsodonHttpService KratiseisEsodonApiSrv { get; set; } = default!;
    [Inject] private NavigationManager    NavigationManager { get; set; } = default!;
    [Inject] private OikothenDataService  OikothenDataSrv   { get; set; } = default!;
    [Inject] private OikothenHttpService  OikothenApiSrv    { get; set; } = default!;
    [Inject] private ApodeixeisEsodonHttpService ApodeixhApiSrv { get; set; } = default!;

    /// <summary>
    /// The record being shown. After loading, cancelling or saving it is replaced as a whole, never
    /// merged.
    /// </summary>
    private OikothenDto Model { get; set; } = new();
    private OikothenDtoValidator ModelValidator = new();

    /// <summary>
    /// Held so the grid can be told to rebind after rows are added to Model.Entries in place.
    /// </summary>
    public TelerikGrid<OikothenEggrafhDto>? EggrafesGrid;

    public bool IsPrintingModalOpen { get; set; } = false;
    public bool IsCreateApodeixhModalOpen { get; set; } = false;

    public bool IsAddXreoseisKatalogosModalOpen { get; set; }  = false;
    public bool IsEditEggrafiModalOpen { get; set; }  = false;

    /// <summary>
    /// Each item's enabled state is computed once, when the menu is built. The menu must be rebuilt
    /// after any change to Model.
    /// </summary>
    private List<MenuItem> EnergeiesMenu { get; set; } = null!;
    private OikothenOptionsDto OikothenOptions { get; set; } = null!;


    /// <summary>
    /// These three hold the latest missing-deductions result for the deductions dialog. The
    /// selection starts as every proposed entry.
    /// </summary>
    private ICollection<KrathshOikothenDto> KrathseisGiaProsthiki { get; set; } = null!;
    private ICollection<OikothenEggrafhDto> EggrafesGiaProsthiki { get; set; } = null!;
    private IEnumerable<OikothenEggrafhDto> SelectedItemsEggrafesGiaProsthiki { get; set; } = null!;

    private bool IsKrathseisModalOpen { get; set; } = false;

    /// <summary>
    /// Debtor data bound to the debtor control. ValidateOfeileths checks this object, not Model.
    /// </summary>
    private OfeilethsBasicViewModel OfeilethsModel { get; set; } = new();
    public OfeilethsBasicViewModelValidator OfeilethsModelValidator = new();
    /// <summary>
    /// Used by OnKaIdChanged to fill a row's description from its KA.
    /// </summary>
    private ICollection<KaStorageModel> KaCollection { get; set; } = new List<KaStorageModel>();

    private bool IsLoading { get; set; }
    /// <summary>
    /// True when the record has a receipt, is not valid, or is a cancelling record. The same
    /// expression is recomputed after every load or replace.
    /// </summary>
    private bool IsEditDisabled { get; set; }

    /// <summary>
    /// Collects every catalogue-charge list handed to OnProsthikiEggrafonKatalogou.
    /// </summary>
    private List<XreoseisGiaEispraxhKatalogouDto> _insertedXreoseisKatalogou = new();

    /// <summary>
    /// HTML list markup built by OnSubmit when validation fails. It is set to null at the start of
    /// each submit.
    /// </summary>
    public string ValidationErrors { get; set; } = "";


    /// <summary>
    /// Created by LoadModel for the Model it loaded. OnSubmit depends on it existing.
    /// </summary>
    private EditContext EditContext { get; set; } = null!;
    public TiposEggrafou TyposEgrafouId { get; set; } = TiposEggrafou.Oikothen;

    /// <summary>
    /// The order matters. Options come first because a new record takes its defaults from them, and
    /// the menu comes last because it reads Model.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        IsLoading = true;

        await LoadOptionsAsync();
        await LoadExtraDataAsync();

        await LoadModel();

        LoadEnergeiesMenu();

        IsLoading = false;

        StateHasChanged();
    }

    /// <summary>
    /// Returns at most one status badge, and none while loading. A cancelling record shows the
    /// warning badge whatever EinaiEgkyro is. A record with EinaiEgkyro null that is not cancelling
    /// shows no badge.
    /// </summary>
    private List<EntityStatePreviewItem> GetEntityStates()
    {
        var items = new List<EntityStatePreviewItem>();

        if (IsLoading || Model == null) { return items; }


        if(Model.EinaiEgkyro == true && Model.IsAkyrotiko != true)
        {
            items.Add(new EntityStatePreviewItem
            {
                Color = ThemeColor.success, 
                Icon = StatusIcons.check, 
                Perigrafi = "Έγκυρο"
            });
        }
        else if (Model.IsAkyrotiko == true)
        {
            items.Add(new EntityStatePreviewItem
            {
                Color = ThemeColor.warning, 
                Icon = StatusIcons.x, 
                Perigrafi = "Ακυρωτικό"
            });
        }
        else if (Model.EinaiEgkyro == false)
        {
            items.Add(new EntityStatePreviewItem
            {
                Color = ThemeColor.danger, 
                Icon = StatusIcons.x, 
                Perigrafi = "Άκυρωμένο"
            });
        }


        return items;
    }

    private async Task LoadOptionsAsync()
    {
        OikothenOptions = await OikothenDataSrv.GetOptionsAsync();
    }

    /// <summary>
    /// Uses the stored KA list as it is whenever it has entries. Only an empty store triggers a
    /// full fetch, which is projected to KaStorageModel and written back for next time.
    /// </summary>
    private async Task LoadExtraDataAsync()
    {
        KaCollection = await KaEsodonDataService.GetAsync();
        if (KaCollection.Count <= 0)
        {
            var kaCol = await KaEsodonHttpService.GetAll();
            KaCollection = kaCol.Select(x => new KaStorageModel()
                    {
                        KaId = x.ID,
                        Ka = x.KA,
                        Perigrafi = x.AnalitikiPerigrafi
                    })
                .ToList();

            await KaEsodonDataService.SetAsync(KaCollection);
        }
    }

    /// <summary>
    /// Id 0 builds a new record whose series, service and department are copied from the options
    /// only when positive, so a 0 option leaves the model's default. Otherwise it fetches the
    /// record. A failed status, a missing item, or an Id that is not above 0 shows an error and
    /// leaves the previous Model in place.
    /// </summary>
    private async Task LoadModel()
    {
        if (OikothenId == 0)
        {
            Model = new OikothenDto()
            {
                HmerominiaEkdosis = DateTime.Today,
                EfarmogiId = OikothenOptions?.EfarmogiID ?? 0,
                Entries      = new List<OikothenEggrafhDto>(),
            };


            if (OikothenOptions?.SeiraID > 0)
                Model.SeiraId = OikothenOptions.SeiraID;

            if (OikothenOptions?.YpiresiaID > 0)
                Model.YpiresiaId = OikothenOptions.YpiresiaID;
            
            if (OikothenOptions?.TmimaId > 0)
                Model.TmimaId = OikothenOptions.TmimaId;


            Model.YpalilosId = OikothenOptions?.EkdotisID;
            
        }
        else
        {
            var result = await OikothenApiSrv.GetById(Convert.ToInt32(OikothenId));
            if (result.StatusCode != MethodStatusCode.Success
                || result.Item is not { Id: > 0 })
            {
                ToasterSrv.Error("Σφάλμα κατά την φόρτωση των δεδομένων");
            }
            else
            {
                Model = result.Item;

                // A receipt, an invalid state, or a cancelling record each lock editing.
                IsEditDisabled = Model.ApodeixhId.HasValue || Model.EinaiEgkyro == false || Model.IsAkyrotiko == true;

                OfeilethsModel = new OfeilethsBasicViewModel(Model);
            }
        }


        // The EditContext is recreated on every load so validation targets the current Model
        // instance.
        if (Model != null)
            EditContext = new EditContext(Model);

        StateHasChanged();
    }

    /// <summary>
    /// The first item is a disabled header with two disabled children. Receipt issue is enabled
    /// only for a valid, non-cancelling, saved record (Id not 0); when a receipt exists its title
    /// changes to showing it. Both cancel actions need a valid, saved record without a receipt.
    /// Delete is disabled when the record is not valid or has a receipt.
    /// </summary>
    private void LoadEnergeiesMenu()
    {
        EnergeiesMenu = new List<MenuItem>
        {
            new()
            {
                SectionId = 0,
                Title = "Τύπος Καταχώρησης",
                IsDisabled = true,
                SubMenu = new List<MenuItem>
                {
                    new()
                    {
                        SectionId = (int)EnergeiesOikothenEnum.TyposKataxorisisMixanografimeno,
                        ParentId = 1,
                        Title = "Μηχανογραφημένη",
                        IsDisabled = true,
                    },
                    new()
                    {
                        SectionId = (int)EnergeiesOikothenEnum.TyposKataxorisisXeirografo,
                        ParentId = 1,
                        Title = "Χειρόγραφη",
                        IsDisabled = true,
                    },
                }
            },
            new()
            {
                SectionId = (int)EnergeiesOikothenEnum.EkdosiApodeixis,
                Title = Model.ApodeixhId.HasValue ? "Εμφάνιση Απόδειξης" : "Έκδοση Απόδειξης",
                IsDisabled = !(Model.EinaiEgkyro == true && Model.IsAkyrotiko != true && Model.Id != 0)
            },
            new()
            {
                SectionId = (int)EnergeiesOikothenEnum.ProshtikiXreoseonApoMiVevaiomenoKatalogo,
                Title = "Προσθήκη Μη Βεβ/νων Χρεώσεων ΧΚ",
                IsDisabled = Model.ApodeixhId.HasValue || Model.IsAkyrotiko == true || Model.EinaiEgkyro != true
            },
            new()
            {
                SectionId = (int)EnergeiesOikothenEnum.AkyrosiApli,
                Title = "Ακύρωση Απλή",
                IsDisabled = !(Model.EinaiEgkyro == true && !Model.ApodeixhId.HasValue && Model.Id != 0)
            },
            new()
            {
                SectionId = (int)EnergeiesOikothenEnum.AkyrosiMeAkyrotiko,
                Title = "Ακύρωση Με Ακυρωτικό",
                IsDisabled = !(Model.EinaiEgkyro == true && !Model.ApodeixhId.HasValue && Model.Id != 0)
            },
            new()
            {
                SectionId = (int)EnergeiesOikothenEnum.Diagrafi,
                Title = "Διαγραφή",
                IsDisabled = Model.EinaiEgkyro != true || Model.ApodeixhId.HasValue
            }
        };
    }

    /// <summary>
    /// Maps a clicked menu item's SectionId to its handler. Ids with no case, such as the header's,
    /// do nothing.
    /// </summary>
    private async Task OnEnergeiesMenuItemClicked(MenuItem item)
    {
        switch (item.SectionId)
        {
            case (int)EnergeiesOikothenEnum.AkyrosiApli:
                await OnAkyrosiClicked();
                break;
            case (int)EnergeiesOikothenEnum.AkyrosiMeAkyrotiko:
                await OnAkyrosiMeAkyrotikoClicked();
                break;
            case (int)EnergeiesOikothenEnum.Diagrafi:
                await OnDiagrafiClicked();
                break;
            case (int)EnergeiesOikothenEnum.EkdosiApodeixis:
                await OnEkdosiApodeixhsClicked();
                break;
            case (int)EnergeiesOikothenEnum.ProsthikiKratiseon:
                await OnProsthikiKratiseonClicked();
                break;
            case (int)EnergeiesOikothenEnum.ProshtikiXreoseonApoMiVevaiomenoKatalogo:
                IsAddXreoseisKatalogosModalOpen = true;
                StateHasChanged();
                break;
        }
    }

    /// <summary>
    /// Only opens the receipt dialog. The work happens in the dialog, and OnCloseApodeixhModal
    /// picks up its result.
    /// </summary>
    private async Task OnEkdosiApodeixhsClicked()
    {
        IsCreateApodeixhModalOpen = true;
        StateHasChanged();
    }

    /// <summary>
    /// Reloads by OikothenId so a newly issued receipt's ApodeixhId appears. That also updates the
    /// menu title, the disabled states and IsEditDisabled.
    /// </summary>
    private async Task OnCloseApodeixhModal()
    {
        IsCreateApodeixhModalOpen = false;
        await LoadModel();
        LoadEnergeiesMenu();
    }

    /// <summary>
    /// The server returns the updated record, so Model is replaced directly instead of reloaded.
    /// </summary>
    private async Task OnAkyrosiClicked()
    {
        IsLoading = true;
        StateHasChanged();

        var result = (await OikothenApiSrv.AkyrosiOikothen(Model.Id));
        // On failure or a missing item, the current Model is kept and the error is shown.
        if (result?.StatusCode != MethodStatusCode.Success || result.Item == null)
        {
            IsLoading = false;
            StateHasChanged();
            // A failed call returns no response; the service has already shown its error.
            if (result != null)
                ToasterSrv.Error(result.Message);
            return;
        }
        Model      = result.Item;

        IsEditDisabled = Model.ApodeixhId.HasValue || Model.EinaiEgkyro == false || Model.IsAkyrotiko == true;
        OfeilethsModel = new OfeilethsBasicViewModel(Model);

        LoadEnergeiesMenu();
        IsLoading = false;
        StateHasChanged();
    }

    /// <summary>
    /// The issuer from options is preferred, falling back to the record's employee. If both are
    /// null, reading Value throws InvalidOperationException before any request is sent.
    /// </summary>
    private async Task OnAkyrosiMeAkyrotikoClicked()
    {
        var akyrotikoRequest = new AkyrosiOikothenMeAkyrotikoRequest
        {
            AkyromenoOikothenId = Model.Id,
            ProeretikiPerigrafi = "",
            YpalilosID          = OikothenOptions.EkdotisID ?? Model.YpalilosId!.Value
        };

        IsLoading = true;
        StateHasChanged();

        var result = await OikothenApiSrv.AkyrosiMeAkyrotiko(akyrotikoRequest);
        if (result.StatusCode == MethodStatusCode.Success)
        {
            // On success the page reloads the record through LoadModel. LoadModel does not reset
            // IsLoading, so it is reset here afterwards.
            await LoadModel();
            LoadEnergeiesMenu();
            IsLoading = false;
            StateHasChanged();
        }
        else
        {
            IsLoading = false;
            StateHasChanged();
            ToasterSrv.Error(result.Message);
        }
    }

    /// <summary>
    /// IsLoading is cleared before the result is checked. Success leaves the page for the list.
    /// </summary>
    private async Task OnDiagrafiClicked()
    {
        IsLoading = true;
        StateHasChanged();


        var result = await OikothenApiSrv.Diagrafi(Model.Id);

        IsLoading = false;
        StateHasChanged();

        if (result.StatusCode != MethodStatusCode.Success)
        {
            ToasterSrv.Error(result.Message);
        }
        else
        {
            NavigationManager.NavigateTo("/esoda/oikothen");
        }
    }

    /// <summary>
    /// Asks the server which deductions the current Model lacks; with onlyAuto only automatic ones
    /// are considered. Only an Error status aborts, so other non-success statuses go on to read the
    /// entries. An empty result shows an info toast unless hideToaster is set. Otherwise every
    /// proposed entry is preselected and the dialog opens.
    /// </summary>
    private async Task OnProsthikiKratiseonClicked(bool onlyAuto = false, bool hideToaster = false)
    {
        var resultMissingKratiseis = await KratiseisEsodonApiSrv.GetMissingKrathseisOnOikothen(Model, onlyAuto);
        if (resultMissingKratiseis.StatusCode == MethodStatusCode.Error)
        {
            ToasterSrv.Error(resultMissingKratiseis.Message);
            return;
        }

        if (!resultMissingKratiseis.Eggrafes.Any())
        {
            if(!hideToaster)
                ToasterSrv.Info("Δεν υπάρχουν κρατήσεις για προσθήκη");

            return;
        }


        EggrafesGiaProsthiki = resultMissingKratiseis.Eggrafes;
        SelectedItemsEggrafesGiaProsthiki = resultMissingKratiseis.Eggrafes.ToList();
        
        KrathseisGiaProsthiki = resultMissingKratiseis.Krathseis;
        IsKrathseisModalOpen = true;
        StateHasChanged();
    }

    /// <summary>
    /// Appends the chosen deduction rows and saves at once. Passing true stops OnSubmit from asking
    /// for missing deductions again, which would otherwise reopen the dialog after its own save.
    /// </summary>
    private async void OnProsthikiKratiseonSubmited()
    {
        var lstEggrafes = Model.Entries.ToList();
        lstEggrafes.AddRange(SelectedItemsEggrafesGiaProsthiki);
        Model.Entries = lstEggrafes;

        IsKrathseisModalOpen = false;

        await OnSubmit(true);
    }

    /// <summary>
    /// The server turns the chosen catalogue charges into entry rows. Each row is stamped with the
    /// current Model.Id and appended in memory, and is stored only on the next save. A null list is
    /// still passed to the service.
    /// </summary>
    private async Task OnProsthikiEggrafonKatalogou(IList<XreoseisGiaEispraxhKatalogouDto> lstXreoseisKatalogou)
    {
        IsAddXreoseisKatalogosModalOpen = false;

        if (lstXreoseisKatalogou != null)
            _insertedXreoseisKatalogou.AddRange(lstXreoseisKatalogou);

        var addedXreoseisKatalogou = await OikothenApiSrv.CreateEggrafesFromSelectedXreoseisKatalogou(lstXreoseisKatalogou);
        Model.Entries ??= new List<OikothenEggrafhDto>();

        foreach (var entry in addedXreoseisKatalogou)
        {
            entry.OikothenId = Model.Id;
            Model.Entries.Add(entry);
        }

        // Rows were added to the same collection object, so the grid is told to rebind to show
        // them.
        EggrafesGrid?.Rebind();

        ToasterSrv.Success("Οι χρεώσεις καταλόγου προστέθηκαν επιτυχώς.");
    }

    /// <summary>
    /// Copies the debtor picked in the debtor control onto Model, since the save request reads the
    /// debtor fields from Model.
    /// </summary>
    private void OnOfeiletisModelChange(OfeilethsBasicViewModel item)
    {
        Model.OfeilethsId = item.OfeilethsID;
        Model.Kodikos = item.Kodikos;
        Model.AFM = item.AFM;
        Model.Eponymia = item.Eponymia;
        Model.Eponymo = item.Eponymo;
        Model.Onoma = item.Onoma;
        Model.Odos = item.Odos;
        Model.Arithmos = item.Arithmos;
        Model.Poli = item.Poli;
        Model.TaxidromikosKodikos = item.TaxidromikosKodikos;
        Model.Tilefono = item.Tilefono;
    }

    /// <summary>
    /// Runs three checks: the EditContext, ModelValidator, and ValidateOfeileths. The first
    /// EditContext.Validate call makes field messages appear even when the validator fails, because
    /// the &amp;&amp; in the condition skips its second call in that case.
    /// </summary>
    private async Task OnSubmit(bool isFromKrathseis = false)
    {
        IsLoading = true;
        ValidationErrors = null;

        var errors = new List<string>();
        EditContext.Validate();
        
        var validation = await ModelValidator.ValidateAsync(Model);
        errors = ValidateOfeileths();
        
        if (validation.IsValid && errors.Count <= 0 && EditContext.Validate())
        {
            // Nulls get defaults here: EinaiEgkyro becomes true, the issue date becomes now, and
            // the debtor becomes 0. YpalilosId must have a value, or Value throws.
            var saveReq = new SaveOikothenRequest()
            {
                AAOikothen     = Model.AAOikothen,
                EfarmogiId     = Model.EfarmogiId,
                EinaiEgkyro    = Model.EinaiEgkyro ?? true,
                HmerominiaEkdosis     = Model.HmerominiaEkdosis ?? DateTime.Now,
                Id             = Model.Id,
                OfeilethsId    = Model.OfeilethsId ?? 0L,
                Perigrafi      = Model.Perigrafi,
                PerioxhId      = Model.PerioxhId,
                SeiraId        = Model.SeiraId,
                TmimaID        = Model.TmimaId,
                TmimaAA        = Model.TmimaAA,
                YpalilosID     = Model.YpalilosId!.Value,
                YpiresiaAA     = Model.YpiresiaAA,
                YpiresiaID     = Model.YpiresiaId,

                Eggrafes = Model.Entries.Select(x => new SaveOikothenRequestEntry()
                {
                    AAEggrafis    = x.AAEggrafis,
                    Id            = x.Id,
                    KAID          = x.KAID,
                    Perigrafi     = x.Perigrafi,
                    Poso          = x.Poso,
                    PosostoFPA    = x.PosostoFPA,
                    PosoFPA       = x.PosoFPA,
                    SinolikoPoso  = x.SinolikoPoso,
                    SxetikiEggrafiId = x.SxetikiEggrafiId,
                    KratiseisEsodonVSKATableID = x.KratiseisEsodonVSKATableID,
                    MiBebaiomeniEggrafiKatalogouID  = x.MiBebaiomeniEggrafiKatalogouID
                })
                .ToList()
            };


            // On success the saved copy replaces Model, carrying any server-assigned Ids for the
            // record and its rows.
            var savedOikothen = await OikothenApiSrv.Save(saveReq);
            if (savedOikothen?.StatusCode != MethodStatusCode.Success || savedOikothen.Item == null)
            {
                IsLoading = false;
                StateHasChanged();
                // A failed call returns no response; the service has already shown its error.
                if (savedOikothen != null)
                    ToasterSrv.Error(savedOikothen.Message);
                return;
            }

            Model = savedOikothen.Item;
            // A new record is reloaded by its saved Id from now on (after the receipt dialog closes).
            OikothenId = Model.Id;
            IsEditDisabled = Model.ApodeixhId.HasValue || Model.EinaiEgkyro == false || Model.IsAkyrotiko == true;
            OfeilethsModel = new OfeilethsBasicViewModel(Model);

            // After a normal save, only automatic deductions are checked, silently. If any are
            // missing, the dialog opens, and its submit saves again with isFromKrathseis set to
            // true.
            if (!isFromKrathseis)
            {
                await OnProsthikiKratiseonClicked(true, true);
            }

            StateHasChanged();
        }
        else
        {
            // Only validator errors and debtor errors go into this list; EditContext messages show
            // separately. For example, a blank code and a blank AFM give a list of two items.
            ValidationErrors = "<ul>";
            foreach (var error in validation.Errors)
            {
                ValidationErrors += "<li>" + error.ErrorMessage + "</li>";
            }

            if (errors.Count > 0)
            {
                foreach (var error in errors)
                {
                    ValidationErrors += "<li>" + error + "</li>";
                }
            }

            ValidationErrors += "</ul>";
        }

        // The menu is rebuilt on both the success and the failure path, because a save can change
        // Id, ApodeixhId and validity.
        LoadEnergeiesMenu();

        IsLoading = false;
        StateHasChanged();
    }

    /// <summary>
    /// A value that is null, empty or only whitespace counts as missing. Each of the three debtor
    /// fields adds its own message.
    /// </summary>
    private List<string> ValidateOfeileths()
    {
        var errors = new List<string>();


        if (string.IsNullOrWhiteSpace(OfeilethsModel.Kodikos))
        {
            errors.Add("Το πεδίο 'Κωδικός (Οφειλέτη)' είναι απαραίτητο.");
        }

        if (string.IsNullOrWhiteSpace(OfeilethsModel.AFM))
        {
            errors.Add("Το πεδίο 'Α.Φ.Μ. (Οφειλέτη)' είναι απαραίτητο.");
        }

        if (string.IsNullOrWhiteSpace(OfeilethsModel.Eponymia))
        {
            errors.Add("Το πεδίο 'Επωνυμία (Οφειλέτη)' είναι απαραίτητο.");
        }


        return errors;
    }

    /// <summary>
    /// The description is filled only when the KA is positive and the row has no description, so
    /// typed text is kept. The kaId must occur exactly once in KaCollection, otherwise Single
    /// throws.
    /// </summary>
    private void OnKaIdChanged(long kaId, OikothenEggrafhDto item)
    {
        item.KAID = kaId;
        if (kaId > 0 && string.IsNullOrEmpty(item.Perigrafi))
        {
            item.Perigrafi = KaCollection.Single(x => x.KaId == kaId).Perigrafi;
        }
        StateHasChanged();
    }

    /// <summary>
    /// Rows linked to a catalogue charge, an increment or a deduction are locked and ignored.
    /// Example: Poso 100 at 24 percent gives PosoFPA 24 and SinolikoPoso 124. Entering a total of
    /// 124 at 24 percent gives back Poso 100 (124 / 1.24) and PosoFPA 24. When Poso is 0, editing
    /// PosoFPA sets the percentage to 0 to avoid dividing by zero.
    /// </summary>
    private void OnPosaChanged(decimal newValue, OikothenEggrafhDto item, string type)
    {

        if (item == null || item.MiBebaiomeniEggrafiKatalogouID != null || item.ProsafksisiMiBebaiomenisEggrafiKatalogouID != null || item.KratiseisEsodonVSKATableID != null)
        {
            return;
        }

        switch (type)
        {
            case "PosostoFPA":
                item.PosostoFPA = newValue;
                item.PosoFPA = item.Poso * item.PosostoFPA / 100;
                item.SinolikoPoso = item.Poso + item.PosoFPA;


                break;
            case "Poso":
                item.Poso = newValue;
                item.PosoFPA = item.Poso * item.PosostoFPA / 100;
                item.SinolikoPoso = item.Poso + item.PosoFPA;


                break;
            case "PosoFPA":
                item.PosoFPA = newValue;
                item.PosostoFPA = item.Poso > 0 ? item.PosoFPA / item.Poso * 100 : 0;
                item.SinolikoPoso = item.Poso + item.PosoFPA;

                break;
            case "SinolikoPoso":
                item.SinolikoPoso = newValue;
                item.Poso = newValue / (1 + item.PosostoFPA / 100);
                item.PosoFPA = item.SinolikoPoso - item.Poso;
                break;
        }

        StateHasChanged();
    }

    /// <summary>
    /// The row captured when editing began. UpdateHandler finds its position through this object
    /// rather than through the updated args.Item.
    /// </summary>
    OikothenEggrafhDto EditedEggrafi;
    void EditHandler(GridCommandEventArgs args) => EditedEggrafi = (OikothenEggrafhDto)args.Item;

    /// <summary>
    /// The updated item replaces the captured row at its position in a new list. If the captured
    /// row is no longer in Entries, nothing changes.
    /// </summary>
    void UpdateHandler(GridCommandEventArgs args)
    {
        var item = (OikothenEggrafhDto)args.Item;
        // The edited row replaces the row opened for editing.
        int index = Model.Entries.ToList().IndexOf(EditedEggrafi);
        if (index != -1) 
        {
            var eg = Model.Entries.ToList();
            eg[index] = (OikothenEggrafhDto)args.Item;
            Model.Entries = eg;

            StateHasChanged();
        }
    }

    /// <summary>
    /// Removes the row together with its linked partner. A charge row also drops the first
    /// increment row pointing to its Id, and an increment row drops the first charge row whose Id
    /// it points to.
    /// </summary>
    void DeleteEggrafiHandler(GridCommandEventArgs args)
    {
        var item = (OikothenEggrafhDto)args.Item;

        if (item.MiBebaiomeniEggrafiKatalogouID != null)
        {
            var bebaiomeniEggrafi = Model.Entries.FirstOrDefault(x => x.ProsafksisiMiBebaiomenisEggrafiKatalogouID != null && x.ProsafksisiMiBebaiomenisEggrafiKatalogouID.Value == item.MiBebaiomeniEggrafiKatalogouID.Value);
            if (bebaiomeniEggrafi != null)
            {
                Model.Entries.Remove(bebaiomeniEggrafi);
            }
        }

        if (item.ProsafksisiMiBebaiomenisEggrafiKatalogouID != null)
        {
            var prosartimaEggrafi = Model.Entries.FirstOrDefault(x => x.MiBebaiomeniEggrafiKatalogouID != null && x.MiBebaiomeniEggrafiKatalogouID.Value == item.ProsafksisiMiBebaiomenisEggrafiKatalogouID.Value);
            if (prosartimaEggrafi != null)
            {
                Model.Entries.Remove(prosartimaEggrafi);
            }
        }

        Model.Entries.Remove(item);
    }

    /// <summary>
    /// A one-shot flag set by AddHandler so UpdateInitialValuesOnAddEntry fills defaults once per
    /// new row, not on every call.
    /// </summary>
    private bool isInitializingValuesOnAddEntry;
    void AddHandler(GridCommandEventArgs args)
    {
        isInitializingValuesOnAddEntry = true;
    }

    private void UpdateInitialValuesOnAddEntry(OikothenEggrafhDto item)
    {
        if (!isInitializingValuesOnAddEntry) return;
        isInitializingValuesOnAddEntry = false;

        // The next number is the highest numeric AAEggrafis plus one; text that does not parse
        // counts as 0. Example: "1", "3" and "x" give "4", and no rows give "1".
        var aa = Model.Entries.Any()
            ? Model.Entries.Max(x =>
            {
                int.TryParse(x.AAEggrafis, out var aaInt);
                return aaInt;
            })
            : 0;

        // The row's VAT percentage defaults to the options value, or 0 when there are no options.
        item.PosostoFPA = OikothenOptions?.FPAPerc ?? default;
        item.AAEggrafis = (aa + 1).ToString();
        StateHasChanged();
    }

    /// <summary>
    /// The new row gets the current record's Id, which is 0 before the first save. It is added in
    /// memory only, and OnSubmit is what stores it.
    /// </summary>
    void CreateHandler(GridCommandEventArgs args)
    {
        var item = (OikothenEggrafhDto)args.Item;
        item.OikothenId = Model?.Id ?? 0;

        Model.Entries.Add(item);
    }
}

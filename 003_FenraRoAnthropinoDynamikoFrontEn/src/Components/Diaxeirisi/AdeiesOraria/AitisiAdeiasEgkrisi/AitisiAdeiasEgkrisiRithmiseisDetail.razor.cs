/*
 * Blazor page, routed by an integer id, that edits one settings record and builds its whole UI by
 * hand with RenderTreeBuilder instead of markup. OnInitializedAsync first loads the lookup lists
 * (approval modes, Theseis, Monades, active EidiAdeias) and then the record, copying its two child
 * lists into observable collections that the grids bind to. The user edits Model directly and
 * edits those collections through grid templates, a selection modal and delete dialogs.
 * OnSaveClicked copies the collections back into Model, validates, calls Create or Update, and
 * rebuilds the collections from the returned Model. The AforaMonadaToDelete and
 * AforaEidosAdeiasToDelete fields drive the two confirmation dialogs.
 */
#region

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Monades;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Routing;
using Microsoft.AspNetCore.Components.Web;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.FontIcons;

#endregion

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi.AdeiesOraria.AitisiAdeiasEgkrisi;

/// <summary>
/// The :int constraint means only integer ids match this route; an id of zero or less opens a blank
/// record (see _LoadData).
/// </summary>
[Route("/Diaxeirisi/AitisiAdeiasEgkrisiRithmisi/{AitisiAdeiasEgkrisiRithmisiId:int}")]
[Layout(typeof(LayoutChooser))]
[Authorize]
public class AitisiAdeiasEgkrisiRithmiseisDetail : ComponentBase
{
    #region Parameters

    /// <summary>
    /// Filled from the route segment; _LoadData fetches the record when it is greater than zero and
    /// builds a new empty Model otherwise.
    /// </summary>
    [Parameter]
    public int AitisiAdeiasEgkrisiRithmisiId
    {
        get;
        set;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Loads the record by id, creates or updates it on save, and deletes single EidiAdeias rows
    /// straight away from DeleteAforaEidosAdeias.
    /// </summary>
    [Inject]
    private AitisiAdeiasEgkrisiRithmisiHttpService AitisiAdeiasEgkrisiRithmisiHttpService
    {
        get;
        set;
    } = null!;

    /// <summary>
    /// Supplies the Theseis pairs for the approving Thesi combo box.
    /// </summary>
    [Inject]
    private PairsHttpService OrganogrammaPairsHttpService
    {
        get;
        set;
    } = null!;

    /// <summary>
    /// Supplies the Monades list used by the approving Monada combo and by each row of the Monades
    /// grid.
    /// </summary>
    [Inject]
    private MonadaHttpService MonadaHttpService
    {
        get;
        set;
    } = null!;

    [Inject]
    private EidosAdeiasHttpService EidosAdeiasHttpService
    {
        get;
        set;
    } = null!;

    /// <summary>
    /// Used only after a create, to move to the address that carries the new record's id.
    /// </summary>
    [Inject]
    private NavigationManager NavigationManager
    {
        get;
        set;
    } = null!;

    /// <summary>
    /// Only its front-end options are read here, through IsAforaAnarrotikesEnabled.
    /// </summary>
    [Inject]
    private IProsopikoAppStateService _appStateService
    {
        get;
        set;
    } = default!;

    /// <summary>
    /// Shows the validation errors in OnSaveClicked; each failed check shows one error and stops
    /// the save.
    /// </summary>
    [Inject]
    private IToaster Toaster
    {
        get;
        set;
    } = null!;

    /// <summary>
    /// Stays null until _LoadData finishes; BuildRenderTree shows only the loader while it is null
    /// and skips every section that reads it.
    /// </summary>
    public AitisiAdeiasEgkrisiRithmisiDetailDto Model
    {
        get;
        set;
    } = null!;

    /// <summary>
    /// Pairs of enum value and display text; AddComboBox is given "Value" as the text field and
    /// "Key" as the value field, so the combo shows the text and writes back the enum.
    /// </summary>
    public List<Pair<TroposEgkriseonAitiseonAdeion, string>> TropoiEgkriseonAitiseonAdeion
    {
        get;
        set;
    } = null!;

    /// <summary>
    /// Same Key/Value shape as the approval modes, with the int Thesi id as Key.
    /// </summary>
    public List<Pair<int, string>> Theseis
    {
        get;
        set;
    } = null!;

    /// <summary>
    /// Built from the Data of one subset request; if the call or its Data is null this stays null
    /// and the combo boxes get no items.
    /// </summary>
    public List<MonadaDto> Monades
    {
        get;
        set;
    } = null!;

    /// <summary>
    /// Full list of active EidiAdeias; GetFilteredEidiAdeias narrows it separately for each grid
    /// row.
    /// </summary>
    public List<EidosAdeiasDto> EidiAdeias
    {
        get;
        set;
    } = null!;

    public List<EidosAdeiasDto> FilteredEidiAdeias
    {
        get;
        set;
    } = null!;

    /// <summary>
    /// Working copy of Model.EgriseisMonades that the Monades table binds to; it is replaced with a
    /// new collection rather than changed in place in OnMonadesChanged and after a save.
    /// </summary>
    public ObservableCollection<AitisiAdeiasEgkrisiRithmisiMonadesDto> MonadesPouAfora
    {
        get;
        set;
    } = new ObservableCollection<AitisiAdeiasEgkrisiRithmisiMonadesDto>();

    /// <summary>
    /// Working copy of Model.EgriseisEidiAdeias bound to the Telerik grid; new rows are inserted at
    /// index 0, and the grid is rebound after a save.
    /// </summary>
    public ObservableCollection<AitisiAdeiasEgkrisiRithmisiEidiAdeiasDto> EidiAdeiasPouAfora
    {
        get;
        set;
    } = new ObservableCollection<AitisiAdeiasEgkrisiRithmisiEidiAdeiasDto>();

    /// <summary>
    /// A non-null value makes the Monada delete dialog visible; confirm and cancel both set it back
    /// to null, which hides the dialog.
    /// </summary>
    public AitisiAdeiasEgkrisiRithmisiMonadesDto AforaMonadaToDelete
    {
        get;
        set;
    } = null!;

    /// <summary>
    /// A non-null value makes the EidosAdeias delete dialog visible; only rows that already have a
    /// chosen type are routed through it.
    /// </summary>
    public AitisiAdeiasEgkrisiRithmisiEidiAdeiasDto AforaEidosAdeiasToDelete
    {
        get;
        set;
    } = null!;

    /// <summary>
    /// Set by the add button in the Monades card header, cleared by the modal's ModalClosed
    /// callback and by OnMonadesChanged after a selection.
    /// </summary>
    public bool IsAddMonadaModalOpen
    {
        get;
        set;
    }

    /// <summary>
    /// False when the options or their AdeiesOptions are null; when false the AforaAnarrotikes
    /// switch is hidden and GetFilteredEidiAdeias applies no EinaiAnarotiki filtering.
    /// </summary>
    public bool IsAforaAnarrotikesEnabled
    {
        get => _appStateService.ProsopikoFrontEndOptions?
            .AdeiesOptions?.EgkrisiAnarrotikonNaLeitourgounMeTisRythmiseisEgkriseon ?? false;
    }

    /// <summary>
    /// Filled by AddComponentReferenceCapture in RenderEidiAdeiasCard, so it stays null until the
    /// grid has rendered once; OnSaveClicked calls Rebind on it with a null check.
    /// </summary>
    public TelerikGrid<AitisiAdeiasEgkrisiRithmisiEidiAdeiasDto> GridEidiAdeias = null!;

    /// <summary>
    /// Toggled by the checkbox in the EidiAdeias column header, which is only rendered when
    /// Model.AforaAnarrotikes is true; it has effect only while IsAforaAnarrotikesEnabled is true.
    /// </summary>
    public bool ShowOnlyAnarrotikesEidiAdeias
    {
        get;
        set;
    } = false;

    /// <summary>
    /// Reads Model, so it is only evaluated from RenderSettings, after Model has loaded.
    /// </summary>
    public bool IsEgkritriaThesiVisible
    {
        get =>
            Model.TroposEgkriseonAitiseonAdeion == TroposEgkriseonAitiseonAdeion.MeThesiOrganogrammatos;
    }

    /// <summary>
    /// Compares with a different enum value than IsEgkritriaThesiVisible, so at most one of the two
    /// is true; RenderSettings tests the Thesi flag first.
    /// </summary>
    public bool IsEgritriaMonadaVisible
    {
        get =>
            Model.TroposEgkriseonAitiseonAdeion == TroposEgkriseonAitiseonAdeion.MeMonadaOrganogrammatos;
    }

    #endregion

    #region Methods

    /// <summary>
    /// The lookups are awaited one after another before _LoadData. Blazor can render during these
    /// awaits while Model is still null, and BuildRenderTree handles that by showing only the
    /// loader.
    /// </summary>
    protected override async Task OnInitializedAsync()
    {
        TropoiEgkriseonAitiseonAdeion =
            EnumHelper.GetDescriptionsListEnum<TroposEgkriseonAitiseonAdeion>();

        Theseis = await OrganogrammaPairsHttpService.GetTheseis();

        SubsetRequest request = new(999);
        Subset<MonadaDto>? result = await MonadaHttpService.GetSubset(request);
        // The null-conditional chain leaves Monades null rather than throwing when the subset or
        // its Data is missing.
        Monades = result?.Data?.ToList();

        List<EidosAdeiasDto>? eidiAdeiasResult =
            await EidosAdeiasHttpService.GetEnergaEidiAdeias();
        // May be null; GetFilteredEidiAdeias reads it with a null-conditional and then gets a null
        // list back.
        EidiAdeias = eidiAdeiasResult;

        await _LoadData();
    }

    /// <summary>
    /// Builds the options for one row's combo box. It hides the EidiAdeias already chosen on other
    /// rows but keeps the row's own choice, so its current value still shows. Example: rows have
    /// chosen 3 and 5; the row holding 3 gets every type except 5, and a new row gets every type
    /// except 3 and 5. It is called from the row template on every render, so the list follows
    /// changes in the other rows and the header checkbox.
    /// </summary>
    private List<EidosAdeiasDto> GetFilteredEidiAdeias(
        AitisiAdeiasEgkrisiRithmisiEidiAdeiasDto dto)
    {
        // A null row returns this empty list, which gives an empty combo.
        List<EidosAdeiasDto>? result = new();

        if (dto != null)
        {
            // Taken from the live collection, including the row being filtered and new rows whose
            // id is still null.
            List<int?>? selectedEidiAdeiasIds =
                EidiAdeiasPouAfora?.Select(e => e.AforaEidosAdeiasId).ToList();

            result =
                EidiAdeias?.Where(e =>
                        selectedEidiAdeiasIds.Contains(e.Id) == false ||
                        dto.AforaEidosAdeiasId == e.Id)
                    .ToList();

            // Both EinaiAnarotiki filters depend on the front-end option; when it is off, the list
            // is only de-duplicated.
            if (IsAforaAnarrotikesEnabled)
            {
                // If the record does not cover EinaiAnarotiki types, those types are removed from
                // the choices.
                if (Model.AforaAnarrotikes == false)
                {
                    result = result.Where(e => e.EinaiAnarotiki == false).ToList();
                }

                // The header checkbox narrows the list to EinaiAnarotiki types only; this runs
                // after the previous filter.
                if (ShowOnlyAnarrotikesEidiAdeias)
                {
                    result = result.Where(e => e.EinaiAnarotiki).ToList();
                }
            }
        }

        return result;
    }

    /// <summary>
    /// Order matters: the working collections are copied into Model first, because both the checks
    /// and the HTTP call read Model's lists. The checks run in a fixed order (Monades, then the
    /// approving Thesi, then the approving Monada), and the first failure shows an error toast and
    /// returns without calling the server.
    /// </summary>
    private async Task OnSaveClicked()
    {
        // New lists are built, so later edits to the observable collections do not change Model's
        // lists until the next save.
        Model.EgriseisMonades = new List<AitisiAdeiasEgkrisiRithmisiMonadesDto>(MonadesPouAfora);
        Model.EgriseisEidiAdeias =
            new List<AitisiAdeiasEgkrisiRithmisiEidiAdeiasDto>(EidiAdeiasPouAfora);

        // When EinaiProkathorismeno is on, the Monades list only names exclusions (see the card
        // heading) and may be empty, so it is only required when the switch is off.
        if (!Model.EinaiProkathorismeno)
        {
            if (Model.EgriseisMonades == null || !Model.EgriseisMonades.Any())
            {
                Toaster!.Error("Δεν έχετε επιλέξει Μονάδες που Αφορά", "Σφάλμα");
                return;
            }
        }

        // Each approval mode that needs an explicit approver is checked only for its own field;
        // other modes need neither field.
        if (Model.TroposEgkriseonAitiseonAdeion == TroposEgkriseonAitiseonAdeion.MeThesiOrganogrammatos)
        {
            if (Model.ThesiId == null)
            {
                Toaster!.Error("Δεν έχετε επιλέξει Θέση που Εγκρίνει", "Σφάλμα");
                return;
            }
        }

        if (Model.TroposEgkriseonAitiseonAdeion == TroposEgkriseonAitiseonAdeion.MeMonadaOrganogrammatos)
        {
            if (Model.MonadaPouEgkrineiId == null)
            {
                Toaster!.Error("Δεν έχετε επιλέξει Μονάδα που Εγκρίνει", "Σφάλμα");
                return;
            }
        }

        // An Id above zero marks a stored record and is sent to Update; an Id of zero or less is
        // sent to Create.
        if (Model.Id > 0)
        {
            AitisiAdeiasEgkrisiRithmisiDetailDto? result =
                await AitisiAdeiasEgkrisiRithmisiHttpService.Update(Model);
            // A null result keeps the local Model, with the edits the user made.
            if (result != null)
            {
                Model = result;
            }
        }
        else
        {
            AitisiAdeiasEgkrisiRithmisiDetailDto? result =
                await AitisiAdeiasEgkrisiRithmisiHttpService.Create(Model);
            if (result != null)
            {
                Model = result;
            }

            // After a create the address is changed to the route with the new Model.Id.
            NavigationManager.NavigateTo($"/Diaxeirisi/AitisiAdeiasEgkrisiRithmisi/{Model.Id}");
        }


        // Rebuilt from the saved Model so the rows carry what the server returned, for example ids
        // assigned to rows that until now had only a UniqueId.
        MonadesPouAfora =
            new ObservableCollection<AitisiAdeiasEgkrisiRithmisiMonadesDto>(Model.EgriseisMonades);
        EidiAdeiasPouAfora =
            new ObservableCollection<AitisiAdeiasEgkrisiRithmisiEidiAdeiasDto>(Model
                .EgriseisEidiAdeias);
        // Rebind makes the Telerik grid read its Data again; it runs only once the reference has
        // been captured.
        GridEidiAdeias?.Rebind();
    }

    /// <summary>
    /// A new row gets a fresh Guid as UniqueId because it has no Id yet; OnUpdateEidosAdeiasClicked
    /// uses that Guid to find it. Inserting at index 0 puts it at the top of the first page.
    /// </summary>
    private void OnCreateEidosAdeiasRythmisiClicked()
    {
        var itm = new AitisiAdeiasEgkrisiRithmisiEidiAdeiasDto
        {
            AitisiAdeiasEgkrisiRithmisiId = Model.Id,
            UniqueId = Guid.NewGuid()
        };
        EidiAdeiasPouAfora.Insert(0, itm);
    }

    /// <summary>
    /// Fetches or creates Model, then builds both working collections; a null child list becomes an
    /// empty collection, so the grids and count badges always have a collection to read.
    /// </summary>
    private async Task _LoadData()
    {
        if (AitisiAdeiasEgkrisiRithmisiId > 0)
        {
            Model = await AitisiAdeiasEgkrisiRithmisiHttpService.GetById(
                AitisiAdeiasEgkrisiRithmisiId);
        }
        else
        {
            Model = new AitisiAdeiasEgkrisiRithmisiDetailDto();
        }

        MonadesPouAfora = new ObservableCollection<AitisiAdeiasEgkrisiRithmisiMonadesDto>(
            Model.EgriseisMonades ?? new List<AitisiAdeiasEgkrisiRithmisiMonadesDto>());
        EidiAdeiasPouAfora = new ObservableCollection<AitisiAdeiasEgkrisiRithmisiEidiAdeiasDto>(
            Model.EgriseisEidiAdeias ?? new List<AitisiAdeiasEgkrisiRithmisiEidiAdeiasDto>());
    }

    /// <summary>
    /// Runs from the mode combo's OnChange. It clears whichever approver field does not belong to
    /// the new mode, so a stale value is not saved. Example: switching from MeThesiOrganogrammatos
    /// to MeMonadaOrganogrammatos clears ThesiId and leaves MonadaPouEgkrineiId as it was.
    /// </summary>
    private void OnTroposEgkrisisChanged()
    {
        if (Model.ThesiId != null &&
            Model.TroposEgkriseonAitiseonAdeion != TroposEgkriseonAitiseonAdeion.MeThesiOrganogrammatos)
        {
            Model.ThesiId = null;
        }

        if (Model.MonadaPouEgkrineiId != null &&
            Model.TroposEgkriseonAitiseonAdeion != TroposEgkriseonAitiseonAdeion.MeMonadaOrganogrammatos)
        {
            Model.MonadaPouEgkrineiId = null;
        }
    }

    /// <summary>
    /// Merges the Monades picked in the modal into the current list and skips any whose id is
    /// already present, so existing rows keep their AforaProistamenoMonadas flag. Example: current
    /// ids {4}, picked {4, 7}; only 7 is added. New rows take Titlos as their description and the
    /// current Model.Id, which is 0 for a record not yet saved.
    /// </summary>
    private void OnMonadesChanged(List<MonadaDto> monadesList)
    {
        List<AitisiAdeiasEgkrisiRithmisiMonadesDto> selectedMonadesList = MonadesPouAfora.ToList();

        foreach (MonadaDto monada in monadesList)
        {
            if (selectedMonadesList.Any(m => m.AforaMonadaId == monada.Id) == false)
            {
                selectedMonadesList.Add(new AitisiAdeiasEgkrisiRithmisiMonadesDto
                {
                    AforaMonadaId = monada.Id,
                    AforaMonadaPerigrafi = monada.Titlos,
                    AitisiAdeiasEgkrisiRithmisiId = Model.Id
                });
            }
        }

        // Replacing the collection instead of adding to it gives the table a new reference after
        // the merge.
        MonadesPouAfora =
            new ObservableCollection<AitisiAdeiasEgkrisiRithmisiMonadesDto>(selectedMonadesList);

        // The modal closes only after the merge, so an exception in the merge leaves it open.
        IsAddMonadaModalOpen = false;
    }

    /// <summary>
    /// Rows that already have a chosen type are only marked, which opens the confirmation dialog;
    /// rows with no type yet are removed at once, with no dialog and no server call.
    /// </summary>
    private void OnDeleteEidosAdeiasClicked(GridCommandEventArgs args)
    {
        var itm = (AitisiAdeiasEgkrisiRithmisiEidiAdeiasDto)args.Item;

        if (itm.AforaEidosAdeiasId.HasValue)
        {
            AforaEidosAdeiasToDelete = itm;
        }
        else
        {
            _ = EidiAdeiasPouAfora.Remove(itm);
        }
    }

    private void OnUpdateEidosAdeiasClicked(GridCommandEventArgs args)
    {
        var itm = (AitisiAdeiasEgkrisiRithmisiEidiAdeiasDto)args.Item;

        // A stored row (Id > 0) is matched by Id; a new row is matched by the UniqueId given in
        // OnCreateEidosAdeiasRythmisiClicked. If nothing matches, nothing changes.
        AitisiAdeiasEgkrisiRithmisiEidiAdeiasDto? existing = EidiAdeiasPouAfora.FirstOrDefault(i =>
            itm.Id > 0
                ? itm.Id == i.Id
                : itm.UniqueId == i.UniqueId
        );
        if (existing != null)
        {
            existing.AforaEidosAdeiasId = itm.AforaEidosAdeiasId;
            // The description is looked up in the full EidiAdeias list and is null when the id is
            // not found or has been cleared.
            existing.AforaEidosAdeiasPerigrafi =
                EidiAdeias.FirstOrDefault(e =>
                        e.Id == itm.AforaEidosAdeiasId)
                    ?.Perigrafi;
        }
    }

    /// <summary>
    /// Only removes the row from the working collection; the server sees the removal at the next
    /// save, when Model.EgriseisMonades is rebuilt from the collection.
    /// </summary>
    private void DeleteAforaMonada()
    {
        if (AforaMonadaToDelete != null)
        {
            _ = MonadesPouAfora.Remove(AforaMonadaToDelete);
        }

        // Clearing the field hides the dialog, because its Visible attribute tests this field for
        // null.
        AforaMonadaToDelete = null;
    }

    /// <summary>
    /// Unlike the Monades delete, this also calls the server for the row's Id at once, without
    /// waiting for a save, and clears the field afterwards to close the dialog.
    /// </summary>
    private async Task DeleteAforaEidosAdeias()
    {
        if (AforaEidosAdeiasToDelete != null)
        {
            _ = EidiAdeiasPouAfora.Remove(AforaEidosAdeiasToDelete);
        }

        await AitisiAdeiasEgkrisiRithmisiHttpService.DeleteEidosAdeiasRythmisis(
            AforaEidosAdeiasToDelete.Id);
        AforaEidosAdeiasToDelete = null;
    }

    /// <summary>
    /// Sequence numbers are fixed constants for each source position, so Blazor can diff renders
    /// even when the conditional blocks are skipped. The loader shows while Model is null. The
    /// buttons, the two dialogs and the modal are always emitted, because they do not read Model.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "card");
        builder.AddMarkupContent(2,
            "<div class=\"card-header gradient-header d-flex py-1\"><h4 class=\"card-title mr-auto my-auto\"><i class=\"ft-home mr-1\"></i>Επεξεργασία</h4></div>");
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "card-body");
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "form-group strict-text-size mx-1");
        builder.OpenComponent<EgLoader>(7);
        builder.AddAttribute(8, "IsLoading", Model == null);
        builder.CloseComponent();

        // Each section is wrapped in its own region so that its internal sequence numbers restart
        // at zero and do not clash with the numbers used here. They read Model, so they wait for it.
        if (Model != null)
        {
            builder.OpenRegion(9);
            RenderSettings(builder);
            builder.CloseRegion();

            builder.OpenRegion(10);
            RenderMonadesCard(builder);
            builder.CloseRegion();

            builder.OpenRegion(11);
            RenderEidiAdeiasCard(builder);
            builder.CloseRegion();
        }

        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(12, "div");
        builder.AddAttribute(13, "class", "d-flex flex-wrap align-items-center justify-content-center my-2");
        builder.OpenElement(14, "button");
        builder.AddAttribute(15, "class", "btn btn-primary m-0 mr-1 px-3");
        builder.AddAttribute(16, "type", "button");
        // Because the callback is created with this as receiver, the component renders again after
        // the save task completes.
        builder.AddAttribute(17, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSaveClicked));
        builder.AddMarkupContent(18, "<i class=\"far fa-save\"></i> ΑΠΟΘΗΚΕΥΣΗ");
        builder.CloseElement();
        builder.OpenComponent<NavLink>(19);
        builder.AddAttribute(20, "class", "btn btn-warning mr-1 mb-0");
        builder.AddAttribute(21, "href", "/Diaxeirisi/AitisiAdeiasEgkrisiRithmisi");
        // The child content is a lambda fragment whose builder starts its own sequence numbering
        // at 0.
        builder.AddAttribute(22, "ChildContent", (RenderFragment)(content =>
            content.AddMarkupContent(0, "<i class=\"fas fa-arrow-circle-left\"></i> ΕΠΙΣΤΡΟΦΗ")));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();

        // Visible follows AforaMonadaToDelete; cancel only clears the field, and the row stays.
        builder.OpenComponent<ConfirmationDialog>(23);
        builder.AddAttribute(24, "OnConfirm", EventCallback.Factory.Create(this, DeleteAforaMonada));
        builder.AddAttribute(25, "Visible", AforaMonadaToDelete != null);
        builder.AddAttribute(26, "OnCancel", EventCallback.Factory.Create(this, () => AforaMonadaToDelete = null));
        builder.AddAttribute(27, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε την Μονάδα;");
        builder.AddAttribute(28, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
        builder.CloseComponent();

        // Same pattern as the Monada dialog, but confirming runs DeleteAforaEidosAdeias, which
        // also deletes on the server.
        builder.OpenComponent<ConfirmationDialog>(29);
        builder.AddAttribute(30, "OnConfirm", EventCallback.Factory.Create(this, DeleteAforaEidosAdeias));
        builder.AddAttribute(31, "Visible", AforaEidosAdeiasToDelete != null);
        builder.AddAttribute(32, "OnCancel", EventCallback.Factory.Create(this, () => AforaEidosAdeiasToDelete = null));
        builder.AddAttribute(33, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε τo Είδος Αδείας;");
        builder.AddAttribute(34, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
        builder.CloseComponent();

        // The modal hosts MonadesList in select mode; its selection callback goes to
        // OnMonadesChanged, which merges the choice and closes the modal.
        builder.OpenComponent<Modal>(35);
        builder.AddAttribute(36, "FixedWidth", "90%");
        builder.AddAttribute(37, "Title", "Προσθήκη Μονάδας");
        builder.AddAttribute(38, "IsOpen", IsAddMonadaModalOpen);
        builder.AddAttribute(39, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => IsAddMonadaModalOpen = false));
        builder.AddAttribute(40, "ChildContent", (RenderFragment)(content =>
        {
            content.OpenComponent<MonadesList>(0);
            content.AddAttribute(1, "IsSelectMode", true);
            content.AddAttribute(2, "OnSelectedMonadesChanged",
                EventCallback.Factory.Create<List<MonadaDto>>(this, OnMonadesChanged));
            content.CloseComponent();
        }));
        builder.CloseComponent();
    }

    /// <summary>
    /// Top row holds the switches, the mode combo, the approver combo and the order box; a second
    /// row holds the description. Blocks that appear only on some conditions (16–21, 28–41) keep
    /// their own fixed numbers, so showing or hiding one does not shift the others.
    /// </summary>
    private void RenderSettings(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "row");

        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "col-2 d-flex flex-column");
        builder.AddMarkupContent(4, "<label>Ενεργή</label>");
        // Each setter and expression pair gives two-way binding to the Model property, as
        // @bind-Value would.
        AddSwitch(builder, 5, Model.Energo, value => Model.Energo = value, () => Model.Energo);
        builder.CloseElement();

        builder.OpenElement(6, "div");
        builder.AddAttribute(7, "class", "col-2 d-flex flex-column");
        builder.AddMarkupContent(8, "<label>Να πετάει σφάλμα η εφαρμογή αν δεν εντοπίσουμε εγκριτή</label>");
        AddSwitch(builder, 9, Model.NaPetaeiSfalmaAnDenEntopisiEgriti,
            value => Model.NaPetaeiSfalmaAnDenEntopisiEgriti = value,
            () => Model.NaPetaeiSfalmaAnDenEntopisiEgriti);
        builder.CloseElement();

        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "col d-flex flex-column");
        builder.OpenElement(12, "label");
        builder.AddContent(13, "Αφορά όλους τους εργαζομένους");
        AddTooltip(builder, 14, "einaiProkathorismenoToolTip", "far fa-question-circle text-info",
            content => content.AddMarkupContent(0,
                "Αν δεν ειναι ενεργόποιημένο πρέπει να πείτε σε ποιές μονάδες αφορά.<br> <br>" +
                "Αν ειναι ενεργόποιημένο μπορείτε να εξαιρέσετε Μονάδες στις οποίες δε θα ισχύει.<br> <br>" +
                "Γενικά, όταν διαλέγετε μια μόναδα η ρύθμιση αφορά και τις υφιστάμενες."));
        builder.CloseElement();
        // Besides the value binding, the OnChange callback replaces Model.EgriseisMonades with an
        // empty list whenever this switch changes.
        AddSwitch(builder, 15, Model.EinaiProkathorismeno,
            value => Model.EinaiProkathorismeno = value,
            () => Model.EinaiProkathorismeno,
            () => Model.EgriseisMonades = new List<AitisiAdeiasEgkrisiRithmisiMonadesDto>());
        builder.CloseElement();

        // Shown only when the front-end option is on; like the previous switch, it also empties
        // Model.EgriseisMonades on change.
        if (IsAforaAnarrotikesEnabled)
        {
            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", "col d-flex flex-column");
            builder.OpenElement(18, "label");
            builder.AddContent(19, "Αφορά Αναρρωτικές");
            AddTooltip(builder, 20, "aforaAnarrotikesToolTip", "far fa-question-circle text-info",
                content => content.AddMarkupContent(0,
                    "Θα χρησιμοποιηθεί μόνο για Έγκριση Αναρρωτικών. <br>" +
                    "Λειτουργεί με τον ίδιο τρόπο που λειτουργούν και οι υπόλοιπες ρυθμίσεις. <br>" +
                    "Εαν στα Είδη Αδείας δεν είναι επιλεγμένο κανένα, η Ρύθμιση Εγκρισεων θα ισχύει για όλες τις Αναρρωτικές."));
            builder.CloseElement();
            AddSwitch(builder, 21, Model.AforaAnarrotikes,
                value => Model.AforaAnarrotikes = value,
                () => Model.AforaAnarrotikes,
                () => Model.EgriseisMonades = new List<AitisiAdeiasEgkrisiRithmisiMonadesDto>());
            builder.CloseElement();
        }

        builder.OpenElement(22, "div");
        builder.AddAttribute(23, "class", "col");
        builder.OpenElement(24, "label");
        builder.AddContent(25, "Τρόπος Έγκρισης Αιτήσεων Αδειών");
        AddTooltip(builder, 26, "troposEgkrisisToolTip", "far fa-question-circle text-info",
            RenderTroposEgkrisisTooltip);
        builder.CloseElement();
        // OnChange runs OnTroposEgkrisisChanged, so the approver field of the old mode is cleared
        // as soon as the mode changes.
        AddComboBox(builder, 27, TropoiEgkriseonAitiseonAdeion, "Value", "Key",
            Model.TroposEgkriseonAitiseonAdeion,
            value => Model.TroposEgkriseonAitiseonAdeion = value,
            () => Model.TroposEgkriseonAitiseonAdeion,
            OnTroposEgkrisisChanged);
        builder.CloseElement();

        // Only the combo that matches the current mode is rendered; the external link appears only
        // once an approver has been chosen.
        if (IsEgkritriaThesiVisible)
        {
            builder.OpenElement(28, "div");
            builder.AddAttribute(29, "class", "col");
            builder.OpenElement(30, "label");
            builder.AddAttribute(31, "class", "d-flex align-items-center align-content-between");
            builder.AddMarkupContent(32, "<span>Εγκρίτρια Θέση</span>");
            if (Model.ThesiId.HasValue)
            {
                AddExternalLink(builder, 33, $"/Thesi/{Model.ThesiId}");
            }

            builder.CloseElement();
            AddComboBox(builder, 34, Theseis, "Value", "Key", Model.ThesiId,
                value => Model.ThesiId = value, () => Model.ThesiId);
            builder.CloseElement();
        }
        else if (IsEgritriaMonadaVisible)
        {
            builder.OpenElement(35, "div");
            builder.AddAttribute(36, "class", "col");
            builder.OpenElement(37, "label");
            builder.AddAttribute(38, "class", "d-flex align-items-center align-content-between");
            builder.AddMarkupContent(39, "<span>Εγκρίτρια Μονάδα</span>");
            if (Model.MonadaPouEgkrineiId.HasValue)
            {
                AddExternalLink(builder, 40, $"/Monada/{Model.MonadaPouEgkrineiId}");
            }

            builder.CloseElement();
            AddComboBox(builder, 41, Monades, "Titlos", "Id", Model.MonadaPouEgkrineiId,
                value => Model.MonadaPouEgkrineiId = value, () => Model.MonadaPouEgkrineiId);
            builder.CloseElement();
        }

        builder.OpenElement(42, "div");
        builder.AddAttribute(43, "class", "col d-flex flex-column");
        builder.AddMarkupContent(44, "<label>Σειρά Έγκρισης</label>");
        // Min 1 and Step 1 keep SeiraEgkrisis a whole number of 1 or more from this input.
        builder.OpenComponent<TelerikNumericTextBox<int>>(45);
        builder.AddAttribute(46, "Min", 1);
        builder.AddAttribute(47, "Step", 1);
        builder.AddAttribute(48, "Value", Model.SeiraEgkrisis);
        builder.AddAttribute(49, "ValueChanged",
            EventCallback.Factory.Create<int>(this, value => Model.SeiraEgkrisis = value));
        builder.AddAttribute(50, "ValueExpression", (Expression<Func<int>>)(() => Model.SeiraEgkrisis));
        builder.CloseComponent();
        builder.CloseElement();

        builder.CloseElement();

        builder.OpenElement(51, "div");
        builder.AddAttribute(52, "class", "row");
        builder.OpenElement(53, "div");
        builder.AddAttribute(54, "class", "form-group");
        builder.AddMarkupContent(55, "<label>Περιγραφή Ρύθμισης Έγκρισης Αδειών</label>");
        // Bound to Model.Perigrafi with the same Value, ValueChanged and ValueExpression triple as
        // the other inputs.
        builder.OpenComponent<TelerikTextBox>(56);
        builder.AddAttribute(57, "Value", Model.Perigrafi);
        builder.AddAttribute(58, "ValueChanged",
            EventCallback.Factory.Create<string>(this, value => Model.Perigrafi = value));
        builder.AddAttribute(59, "ValueExpression", (Expression<Func<string>>)(() => Model.Perigrafi));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Static because it reads no instance state. Fixed markup alternates with the
    /// EnumHelper.GetDescription text of each mode, so each mode's text in the tooltip comes from
    /// the enum.
    /// </summary>
    private static void RenderTroposEgkrisisTooltip(RenderTreeBuilder content)
    {
        content.AddMarkupContent(0, "Όταν είναι ");
        content.AddContent(1, EnumHelper.GetDescription(TroposEgkriseonAitiseonAdeion.AmesosProistamenos));
        content.AddMarkupContent(2,
            " θα ζητηθεί Έγκριση από τον άμεσο Προιστάμενο του Εργαζομένου της Αίτησης Αδείας βάσει Οργανογράμματος.<br> <br>Όταν είναι ");
        content.AddContent(3, EnumHelper.GetDescription(TroposEgkriseonAitiseonAdeion.AmesosDiefthyntis));
        content.AddMarkupContent(4,
            " θα ζητηθεί Έγκριση από τον άμεσο Προιστάμενο της Διεύθυνσης του Εργαζομένου της Αίτησης Αδείας βάσει Οργανογράμματος.<br> <br>Όταν είναι ");
        content.AddContent(5, EnumHelper.GetDescription(TroposEgkriseonAitiseonAdeion.AmesosGenikosDiefthyntis));
        content.AddMarkupContent(6,
            " θα ζητηθεί Έγκριση από τον άμεσο Γενικό Διευθυντή του Εργαζομένου της Αίτησης Αδείας βάσει Οργανογράμματος.<br> <br>Όταν είναι ");
        content.AddContent(7, EnumHelper.GetDescription(TroposEgkriseonAitiseonAdeion.MeThesiOrganogrammatos));
        content.AddMarkupContent(8,
            " θα ζητηθεί Έγκριση από τον Εργαζόμενο που κατέχει την επιλεγμένη Εγκρίτρια Θέση του Οργανογράμματος.<br><br>Όταν είναι ");
        content.AddContent(9, EnumHelper.GetDescription(TroposEgkriseonAitiseonAdeion.MeMonadaOrganogrammatos));
        content.AddMarkupContent(10,
            " θα ζητηθεί Έγκριση από οποιονδήποτε Εργαζόμενο της επιλεγμένης Εγκρίτριας Μονάδας του Οργανογράμματος.<br>");
    }

    /// <summary>
    /// The heading text changes with EinaiProkathorismeno, and a badge shows MonadesPouAfora.Count.
    /// The table is given the observable collection with GetDataFromBackend set to false, so it
    /// shows only the local working list.
    /// </summary>
    private void RenderMonadesCard(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "card my-2");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class",
            "card-header gradient-header d-flex py-1 d-flex align-items-center justify-content-between");
        builder.OpenElement(4, "h5");
        builder.AddAttribute(5, "class", "card-title d-flex align-items-center");
        builder.AddContent(6, Model.EinaiProkathorismeno
            ? "Μονάδες που Εξαιρούνται (μαζί με υφιστάμενες)"
            : "Μονάδες που Αφορά (μαζί με υφιστάμενες)");
        if (MonadesPouAfora != null)
        {
            builder.OpenElement(7, "span");
            builder.AddAttribute(8, "class", "badge badge-light py-1 ml-1 text-primary text-bold");
            builder.AddContent(9, MonadesPouAfora.Count);
            builder.CloseElement();
        }

        builder.CloseElement();
        builder.OpenElement(10, "button");
        builder.AddAttribute(11, "class", "my-0 btn btn-sm btn-light");
        builder.AddAttribute(12, "onclick",
            EventCallback.Factory.Create<MouseEventArgs>(this, () => IsAddMonadaModalOpen = true));
        builder.AddMarkupContent(13, "<i class=\"fas fa-plus\"></i> Προσθήκη");
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(14, "div");
        builder.AddAttribute(15, "class", "card-body border");
        builder.OpenComponent<EgDataTable<AitisiAdeiasEgkrisiRithmisiMonadesDto>>(16);
        builder.AddAttribute(17, "Class", "table-rows-sm");
        builder.AddAttribute(18, "Pageable", true);
        builder.AddAttribute(19, "SelectedPageSize", 25);
        builder.AddAttribute(20, "Sortable", true);
        builder.AddAttribute(21, "Groupable", false);
        builder.AddAttribute(22, "GridObservableData", MonadesPouAfora);
        builder.AddAttribute(22, "GetDataFromBackend", false);
        builder.AddAttribute(23, "GridColumnsFragment", (RenderFragment)RenderMonadesColumns);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Each template writes into the row object itself, so combo and checkbox edits change the
    /// items of MonadesPouAfora directly and are picked up at the next save. The link button
    /// appears only once the row has a Monada id.
    /// </summary>
    private void RenderMonadesColumns(RenderTreeBuilder columns)
    {
        columns.OpenComponent<GridColumn>(0);
        columns.AddAttribute(1, "Title", "Μονάδα");
        columns.AddAttribute(2, "Field", "AforaMonadaPerigrafi");
        columns.AddAttribute(3, "Editable", true);
        columns.AddAttribute(4, "Template", (RenderFragment<object>)(context => content =>
        {
            var itm = context as AitisiAdeiasEgkrisiRithmisiMonadesDto;
            content.OpenElement(0, "div");
            content.AddAttribute(1, "class", "d-flex align-items-center");
            if (itm.AforaMonadaId.HasValue)
            {
                AddItemLink(content, 2, $"/Monada/{itm.AforaMonadaId}", "Μετάβαση στη Μονάδα", "fas fa-cube");
            }

            AddComboBox(content, 3, Monades, "Titlos", "Id", itm.AforaMonadaId,
                value => itm.AforaMonadaId = value, () => itm.AforaMonadaId);
            content.CloseElement();
        }));
        columns.CloseComponent();

        columns.OpenComponent<GridColumn>(5);
        columns.AddAttribute(6, "Title", "Αφορά τον Προισταμένο");
        columns.AddAttribute(7, "Field", "AforaProistamenoMonadas");
        columns.AddAttribute(8, "Editable", true);
        columns.AddAttribute(9, "Width", "280px");
        columns.AddAttribute(10, "Template", (RenderFragment<object>)(context => content =>
        {
            var itm = context as AitisiAdeiasEgkrisiRithmisiMonadesDto;
            content.OpenElement(0, "div");
            content.AddAttribute(1, "class", "d-flex justify-content-center");
            AddCheckBox(content, 2, itm.AforaProistamenoMonadas,
                value => itm.AforaProistamenoMonadas = value, () => itm.AforaProistamenoMonadas);
            content.CloseElement();
        }));
        columns.CloseComponent();

        columns.OpenComponent<GridColumn>(11);
        columns.AddAttribute(12, "Width", "100px");
        columns.AddAttribute(13, "Template", (RenderFragment<object>)(context => content =>
        {
            var item = context as AitisiAdeiasEgkrisiRithmisiMonadesDto;
            content.OpenElement(0, "div");
            content.AddAttribute(1, "class", "text-center");
            content.OpenElement(2, "button");
            content.AddAttribute(3, "class", "my-0 btn btn-sm btn-outline-danger");
            // Clicking only marks the row; the removal happens in DeleteAforaMonada after the
            // dialog is confirmed.
            content.AddAttribute(4, "onclick",
                EventCallback.Factory.Create<MouseEventArgs>(this, () => AforaMonadaToDelete = item));
            content.AddMarkupContent(5, "<i class=\"fas fa-trash-alt\"></i>");
            content.CloseElement();
            content.CloseElement();
        }));
        columns.CloseComponent();
    }

    /// <summary>
    /// The heading, and a warning tooltip, depend on
    /// AitisiAdeiasExtensions.IsEidiAdeiasRythmisisInEksairesiMode(Model). The grid's delete and
    /// update commands go to the handlers above, and its instance is captured into GridEidiAdeias
    /// for Rebind.
    /// </summary>
    private void RenderEidiAdeiasCard(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "card my-0");
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class",
            "card-header gradient-header d-flex py-1 d-flex align-items-center justify-content-between");
        builder.OpenElement(4, "h5");
        builder.AddAttribute(5, "class", "card-title d-flex align-items-center");
        builder.AddContent(6, AitisiAdeiasExtensions.IsEidiAdeiasRythmisisInEksairesiMode(Model)
            ? "Είδη Αδείας που Εξαιρούνται"
            : "Είδη Αδείας που Αφορά");
        if (EidiAdeiasPouAfora != null)
        {
            builder.OpenElement(7, "span");
            builder.AddAttribute(8, "class", "badge badge-light py-1 mx-1 text-primary text-bold");
            builder.AddContent(9, EidiAdeiasPouAfora.Count);
            builder.CloseElement();
            if (AitisiAdeiasExtensions.IsEidiAdeiasRythmisisInEksairesiMode(Model))
            {
                AddTooltip(builder, 10, "isEidiAdeiasRythmisisInEksairesiModeTooltip",
                    "fas fa-exclamation-circle text-warning",
                    content => content.AddMarkupContent(0,
                        "Τα επιλεγμένα Έίδη Αδείας θα εξαιρεθούν από την Έγκριση του Άμεσου Προισταμένου"));
            }
        }

        builder.CloseElement();
        builder.OpenElement(11, "button");
        builder.AddAttribute(12, "class", "my-0 btn btn-sm btn-light");
        builder.AddAttribute(13, "onclick",
            EventCallback.Factory.Create<MouseEventArgs>(this, OnCreateEidosAdeiasRythmisiClicked));
        builder.AddMarkupContent(14, "<i class=\"fas fa-plus\"></i> Προσθήκη");
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(15, "div");
        builder.AddAttribute(16, "class", "card-body border");
        builder.OpenComponent<TelerikGrid<AitisiAdeiasEgkrisiRithmisiEidiAdeiasDto>>(17);
        builder.AddAttribute(18, "Class", "table-rows-sm");
        builder.AddAttribute(19, "Pageable", true);
        builder.AddAttribute(20, "PageSize", 25);
        builder.AddAttribute(21, "Data", EidiAdeiasPouAfora);
        builder.AddAttribute(22, "OnDelete",
            EventCallback.Factory.Create<GridCommandEventArgs>(this, OnDeleteEidosAdeiasClicked));
        builder.AddAttribute(23, "OnUpdate",
            EventCallback.Factory.Create<GridCommandEventArgs>(this, OnUpdateEidosAdeiasClicked));
        builder.AddAttribute(24, "GridColumns", (RenderFragment)RenderEidiAdeiasColumns);
        builder.AddComponentReferenceCapture(25,
            grid => GridEidiAdeias = (TelerikGrid<AitisiAdeiasEgkrisiRithmisiEidiAdeiasDto>)grid);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// The header checkbox appears only while Model.AforaAnarrotikes is true; toggling it causes a
    /// render, in which every row asks GetFilteredEidiAdeias for its list again. The row combo
    /// writes AforaEidosAdeiasId straight into the row, with a 750 ms debounce on filtering.
    /// </summary>
    private void RenderEidiAdeiasColumns(RenderTreeBuilder columns)
    {
        columns.OpenComponent<GridColumn>(0);
        columns.AddAttribute(1, "Field", "AforaEidosAdeiasPerigrafi");
        columns.AddAttribute(2, "Editable", true);
        columns.AddAttribute(3, "HeaderTemplate", (RenderFragment)(header =>
        {
            header.OpenElement(0, "div");
            header.AddAttribute(1, "class", "d-flex align-items-center justify-content-between");
            header.AddMarkupContent(2, "<span>Είδος Αδείας</span>");
            if (Model.AforaAnarrotikes)
            {
                header.OpenElement(3, "div");
                header.AddAttribute(4, "class", "form-group mb-0 ml-3");
                AddCheckBox(header, 5, ShowOnlyAnarrotikesEidiAdeias,
                    value => ShowOnlyAnarrotikesEidiAdeias = value, () => ShowOnlyAnarrotikesEidiAdeias);
                header.AddMarkupContent(6, "<label>Εμφάνιση Αναρρωτικών Μόνο</label>");
                header.CloseElement();
            }

            header.CloseElement();
        }));
        columns.AddAttribute(4, "Template", (RenderFragment<object>)(context => content =>
        {
            var itm = context as AitisiAdeiasEgkrisiRithmisiEidiAdeiasDto;
            content.OpenElement(0, "div");
            content.AddAttribute(1, "class", "d-flex align-items-center");
            if (itm.AforaEidosAdeiasId.HasValue)
            {
                AddItemLink(content, 2, $"/Diaxeirisi/EidosAdeias/{itm.AforaEidosAdeiasId}",
                    "Μετάβαση στο Είδος Αδείας", "fas fa-umbrella-beach");
            }

            AddComboBox(content, 3, GetFilteredEidiAdeias(itm), "Perigrafi", "Id", itm.AforaEidosAdeiasId,
                value => itm.AforaEidosAdeiasId = value, () => itm.AforaEidosAdeiasId,
                debounceDelay: 750);
            content.CloseElement();
        }));
        columns.CloseComponent();

        // Save and Cancel are marked ShowInEdit, so they belong to the row's edit mode; Delete
        // calls the OnDelete handler.
        columns.OpenComponent<GridCommandColumn>(5);
        columns.AddAttribute(6, "Width", "100px");
        columns.AddAttribute(7, "ChildContent", (RenderFragment<object>)(context => commands =>
        {
            commands.OpenComponent<GridCommandButton>(0);
            commands.AddAttribute(1, "Command", "Save");
            commands.AddAttribute(2, "Icon", FontIcon.Save);
            commands.AddAttribute(3, "ShowInEdit", true);
            commands.CloseComponent();

            commands.OpenComponent<GridCommandButton>(4);
            commands.AddAttribute(5, "Command", "Delete");
            commands.AddAttribute(6, "Icon", FontIcon.Trash);
            commands.CloseComponent();

            commands.OpenComponent<GridCommandButton>(7);
            commands.AddAttribute(8, "Command", "Cancel");
            commands.AddAttribute(9, "Icon", FontIcon.Cancel);
            commands.AddAttribute(10, "ShowInEdit", true);
            commands.CloseComponent();
        }));
        columns.CloseComponent();
    }

    /// <summary>
    /// Wraps the switch in its own region so its inner numbers start at 0 whatever sequence the
    /// caller passes. OnChange is attached only when a callback is given, so the switch raises it
    /// only when the caller asks for it.
    /// </summary>
    private void AddSwitch(RenderTreeBuilder builder, int sequence, bool value, Action<bool> setValue,
        Expression<Func<bool>> valueExpression, Action? onChange = null)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<TelerikSwitch<bool>>(0);
        builder.AddAttribute(1, "OnLabel", "Ναι");
        builder.AddAttribute(2, "OffLabel", "Όχι");
        if (onChange != null)
        {
            builder.AddAttribute(3, "OnChange", EventCallback.Factory.Create<object>(this, onChange));
        }

        builder.AddAttribute(4, "Value", value);
        builder.AddAttribute(5, "ValueChanged", EventCallback.Factory.Create(this, setValue));
        builder.AddAttribute(6, "ValueExpression", valueExpression);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Same region and two-way binding pattern as AddSwitch, without the optional change callback.
    /// </summary>
    private void AddCheckBox(RenderTreeBuilder builder, int sequence, bool value, Action<bool> setValue,
        Expression<Func<bool>> valueExpression)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<TelerikCheckBox<bool>>(0);
        builder.AddAttribute(1, "Value", value);
        builder.AddAttribute(2, "ValueChanged", EventCallback.Factory.Create(this, setValue));
        builder.AddAttribute(3, "ValueExpression", valueExpression);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// textField and valueField are property names on TItem (for example "Titlos" and "Id" for
    /// Monades). Filtering matches with Contains, custom values are refused, and DebounceDelay and
    /// OnChange are added only when passed.
    /// </summary>
    private void AddComboBox<TItem, TValue>(RenderTreeBuilder builder, int sequence, IEnumerable<TItem> data,
        string textField, string valueField, TValue value, Action<TValue> setValue,
        Expression<Func<TValue>> valueExpression, Action? onChange = null, int? debounceDelay = null)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<TelerikComboBox<TItem, TValue>>(0);
        builder.AddAttribute(1, "Class", "w-100");
        builder.AddAttribute(2, "Data", data);
        builder.AddAttribute(3, "TextField", textField);
        builder.AddAttribute(4, "ValueField", valueField);
        builder.AddAttribute(5, "FilterOperator", StringFilterOperator.Contains);
        if (debounceDelay.HasValue)
        {
            builder.AddAttribute(6, "DebounceDelay", debounceDelay.Value);
        }

        builder.AddAttribute(7, "Placeholder", "Επιλογή...");
        builder.AddAttribute(8, "AllowCustom", false);
        builder.AddAttribute(9, "Filterable", true);
        if (onChange != null)
        {
            builder.AddAttribute(10, "OnChange", EventCallback.Factory.Create<object>(this, onChange));
        }

        builder.AddAttribute(11, "Value", value);
        builder.AddAttribute(12, "ValueChanged", EventCallback.Factory.Create(this, setValue));
        builder.AddAttribute(13, "ValueExpression", valueExpression);
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Emits a span with the given id and a tooltip that finds it with the CSS selector "#id", so
    /// each call needs an id that is unique on the page; every caller passes a different literal.
    /// The template ignores its context and always returns the given fragment.
    /// </summary>
    private static void AddTooltip(RenderTreeBuilder builder, int sequence, string targetId, string iconClass,
        RenderFragment content)
    {
        builder.OpenRegion(sequence);
        builder.AddMarkupContent(0, $"<span id=\"{targetId}\"><i class=\"{iconClass}\"></i></span>");
        builder.OpenComponent<TelerikTooltip>(1);
        builder.AddAttribute(2, "TargetSelector", $"#{targetId}");
        builder.AddAttribute(3, "ShowOn", TooltipShowEvent.Hover);
        builder.AddAttribute(4, "Width", "300px");
        builder.AddAttribute(5, "Position", TooltipPosition.Top);
        builder.AddAttribute(6, "Template", (RenderFragment<TooltipTemplateContext>)(_ => content));
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// A NavLink with target _blank, so the linked page opens in a new tab and the current form
    /// stays where it is.
    /// </summary>
    private static void AddExternalLink(RenderTreeBuilder builder, int sequence, string href)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "d-flex align-items-center ml-1");
        builder.OpenElement(2, "small");
        builder.OpenComponent<NavLink>(3);
        builder.AddAttribute(4, "target", "_blank");
        builder.AddAttribute(5, "href", href);
        builder.AddAttribute(6, "ChildContent", (RenderFragment)(content =>
            content.AddMarkupContent(0, "<i class=\"fas fa-external-link-alt\"></i>")));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// A plain anchor, not a NavLink, that also opens in a new tab; title gives the hover text next
    /// to the icon.
    /// </summary>
    private static void AddItemLink(RenderTreeBuilder builder, int sequence, string href, string title,
        string iconClass)
    {
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "a");
        builder.AddAttribute(1, "class", "btn btn-primary btn-sm mb-0 mr-1 text-light");
        builder.AddAttribute(2, "style", "margin-bottom: 0.15rem !important;padding: 0 0.25rem;");
        builder.AddAttribute(3, "href", href);
        builder.AddAttribute(4, "target", "_blank");
        builder.AddAttribute(5, "title", title);
        builder.AddMarkupContent(6, $"<i class=\"{iconClass}\"></i>");
        builder.CloseElement();
        builder.CloseRegion();
    }

    #endregion
}

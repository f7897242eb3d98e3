/*
 * Loads one record by id over HTTP, wraps it in a view model, and builds an action menu and a set
 * of dialog flags from it. The status-change, corrected-flag and full-update writes share one
 * refresh pattern: a non-null server result replaces the DTO, the view model and actions are
 * rebuilt, and then the parent's completion callback is raised. Which menu entries show depends on
 * the record's Katastasi and the current user's role, so the menu must be rebuilt whenever the DTO
 * is replaced. Dialog open flags live in a string-keyed dictionary that the punch-type change
 * handler sets and the confirmation handler clears.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using System.Dynamic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Orometrisi;

[Layout(typeof(LayoutChooser))]
public partial class DedoulevmenoEdit : ComponentBase
{
    /// <summary>
    /// Read by LoadData, which runs from OnInitializedAsync.
    /// </summary>
    [Parameter] public int DedoulevmenoId { get; set; }
    /// <summary>
    /// Raised only after a successful server write, once local state has been refreshed.
    /// </summary>
    [Parameter] public EventCallback DedoulemenoEditCompleted { get; set; }
    
    [Inject] private DedoulevmenaHttpService _dedoulevmenaHttpService { get; set; }
    [Inject] private IProsopikoAppStateService _appStateService { get; set; }
    [Inject] private PairsProsopikoHttpService _pairsHttpService { get; set; }
    [Inject] private NavigationManager _navManager { get; set; }

    /// <summary>
    /// Options for the punch-type selector, fetched before the record itself.
    /// </summary>
    public List<Pair<int, string>> EidoiChtypimatonPairs { get; set; }
    
    public bool IsLoading { get; set; }
    
    public DedoulevmenoDetailDto DedoulevmenoDetailDto { get; set; }
    public DedoulevmenoDetailVm DedoulevmenoViewModel { get; set; }
    /// <summary>
    /// Backed by an ExpandoObject, whose dictionary indexer adds a key that is missing, so a flag
    /// can be set by name even if initialisation did not create it.
    /// </summary>
    public IDictionary<string, dynamic> Dialogs { get; set; }

    private List<ActionMenuItem> Actions { get; set; }

    private bool IsQuickAitisiAdeiasModalOpen { get; set; }
    private bool IsAitisi { get; set; }
    private bool IsYperoriesModalOpen { get; set; }
    /// <summary>
    /// Assumes a signed-in user: the null-forgiving operator only silences the warning, so a null
    /// User throws here.
    /// </summary>
    private bool IsEditEnabled => _appStateService.User!.IsAdminOrYpallilosGrafeiouProsopikou();
    
    private bool IsEditDedoulevmenaDatesEnabled
    {
        get
        {
            // Dates stay locked for a record in the Apergia state even for users who may otherwise
            // edit; with no DTO loaded the comparison is true, leaving IsEditEnabled to decide.
            return IsEditEnabled && DedoulevmenoDetailDto?.Katastasi != KatastasiParousiasErgazomenou.Apergia;    
        }
    }
    
    private bool IsEnergeiesButtonVisible
    {
        get
        {
            // True only when the section with that title exists and at least one sub-item is
            // visible; before Actions is built the chain yields null, and null == true is false.
            return Actions?.FirstOrDefault(a => a.Section == "ΕΝΕΡΓΕΙΕΣ")?.SubSectionList?.Any(s => s.IsVisible) == true && IsEditEnabled;
        }
    }

    /// <summary>
    /// For example, exactly one punch of type Apochorisi gives true; no punches, two punches, or a
    /// single Proselefsi gives false.
    /// </summary>
    public bool ExeiChtypimaMonoExodou =>
        DedoulevmenoDetailDto?.Chtypimata.Count == 1 && DedoulevmenoDetailDto.Chtypimata.First().EidosEggrafisOras == EidosEggrafisOras.Apochorisi;
    
    private bool ShowOraEisodouExplanationMessage
    {
        get
        {
            // Shown only when both Eisodos and ProvlepomeniEisodos exist and the entry time
            // counted towards the worked time differs from the recorded Eisodos.
            return DedoulevmenoDetailDto is { Eisodos: not null, ProvlepomeniEisodos: not null } && DedoulevmenoDetailDto.OraEisodouPouMetraeiStaDedoulevmena != DedoulevmenoDetailDto.Eisodos;
        }
    }
    
    private string SubmissionWarnMessage { get; set; }

    /// <summary>
    /// Menu callback: an argument that is not a KatastasiParousiasErgazomenou is ignored, otherwise
    /// the status is set on the DTO and sent at once.
    /// </summary>
    private async void ChangeKatastasiDedoulevmenou(object obj)
    {
        if (obj is KatastasiParousiasErgazomenou katastasi)
        {
            DedoulevmenoDetailDto.Katastasi = katastasi;
            await OnChangeKatastasiDedoulevmenouSubmit();
        }
    }

    protected override async Task OnInitializedAsync()
    {
        EidoiChtypimatonPairs = await _pairsHttpService.GetEnumPairs("EidosEggrafisOras");
        
        // Builds everything else that depends on the fetched record.
        await LoadData();
    }

    private async Task LoadData()
    {
        IsLoading = true;
        // Actions and dialogs are derived from this DTO, so they are built only after it arrives.
        DedoulevmenoDetailDto = await _dedoulevmenaHttpService.GetById(DedoulevmenoId);
        DedoulevmenoViewModel = new DedoulevmenoDetailVm(DedoulevmenoDetailDto);
        _InitializeActions();
        // Resets both confirmation flags to closed on every load.
        _InitializeConfirmationDialogs();
        IsLoading = false;
    }

    private void OnOpenYperoriesModalClicked()
    {
        IsYperoriesModalOpen = true;
    }
    
    private void UpdateYperoriesDedoulevmenou()
    {
        // Only closes the modal; no server call is made here.
        IsYperoriesModalOpen = false;
    }
    
    private void _InitializeActions()
    {
        // Without a record, Actions keeps its previous value, or stays null on first load.
        if (DedoulevmenoDetailDto == null)
            return;
        
        // The sub-items form a status map: Apon goes to Apergia, ΕllipisErgasia to StasiErgasias,
        // Apergia back to Apon, and StasiErgasias back to ΕllipisErgasia; for admins exactly one
        // of the two corrected-flag toggles shows, matching the current EinaiDiorthomeno.
        Actions = new List<ActionMenuItem>
        {
            new()
            {
                // The parent stays visible; whether the button shows is decided from its children
                // by IsEnergeiesButtonVisible.
                IsVisible = true,
                Section = "ΕΝΕΡΓΕΙΕΣ",
                SubSectionList = new List<ActionMenuItem>
                {
                    new()
                    {
                        // The first two items need status Apon and more than zero scheduled
                        // minutes, so 0 minutes hides both. The link passes employee id, start
                        // date as yyyy-MM-dd, and Oligoori interpolated from a bool, which renders
                        // as False here and True in the third item.
                        Section = "Μετατροπή σε Ημερήσια Άδεια",
                        IsVisible = DedoulevmenoDetailDto.Katastasi == KatastasiParousiasErgazomenou.Apon && DedoulevmenoDetailDto.LeptaProvlepomenisErgasias > 0,
                        Page = $"/Adeiologio/AitisiAdeias/0?ErgazomenosId={DedoulevmenoDetailDto.ErgazomenosId}&Date={DedoulevmenoDetailDto.ImerominiaEnarxisErgasias.ToString("yyyy-MM-dd")}&Oligoori={false}"
                    },
                    new()
                    {
                        Section = "Μετατροπή σε Απεργία",
                        IsVisible = DedoulevmenoDetailDto.Katastasi == KatastasiParousiasErgazomenou.Apon && DedoulevmenoDetailDto.LeptaProvlepomenisErgasias > 0,
                        OnItemClicked = (s) => ChangeKatastasiDedoulevmenou(KatastasiParousiasErgazomenou.Apergia)
                    },
                    new()
                    {
                        Section = "Δημιουργία Ολιγόωρης Άδειας",
                        IsVisible = DedoulevmenoDetailDto.Katastasi == KatastasiParousiasErgazomenou.ΕllipisErgasia,
                        Page = $"/Adeiologio/AitisiAdeias/0?ErgazomenosId={DedoulevmenoDetailDto.ErgazomenosId}&Date={DedoulevmenoDetailDto.ImerominiaEnarxisErgasias.ToString("yyyy-MM-dd")}&Oligoori={true}"
                    },
                    new()
                    {
                        Section = "Μετατροπή σε Στάση Εργασίας",
                        IsVisible = DedoulevmenoDetailDto.Katastasi == KatastasiParousiasErgazomenou.ΕllipisErgasia,
                        OnItemClicked = (s) => ChangeKatastasiDedoulevmenou(KatastasiParousiasErgazomenou.StasiErgasias)
                    },
                    new()
                    {
                        Section = "Μετατροπή σε Απουσία",
                        IsVisible = DedoulevmenoDetailDto.Katastasi == KatastasiParousiasErgazomenou.Apergia,
                        OnItemClicked = (s) => ChangeKatastasiDedoulevmenou(KatastasiParousiasErgazomenou.Apon)
                    },
                    new()
                    {
                        Section = "Μετατροπή σε Ελλειπή Εργασία",
                        IsVisible = DedoulevmenoDetailDto.Katastasi == KatastasiParousiasErgazomenou.StasiErgasias,
                        OnItemClicked = (s) => ChangeKatastasiDedoulevmenou(KatastasiParousiasErgazomenou.ΕllipisErgasia)
                    },
                    new()
                    {
                        Section = "Μετατροπή σε μη-διορθωμένο",
                        IsVisible = _appStateService.User!.Role == AppRole.Admin && DedoulevmenoDetailDto.EinaiDiorthomeno,
                        OnItemClicked = (s) => OnUpdateDiorthomenoClicked(false)                        
                    },
                    new()
                    {
                        Section = "Χαρακτηρισμός ως διορθωμένο",
                        IsVisible = _appStateService.User!.Role == AppRole.Admin && !DedoulevmenoDetailDto.EinaiDiorthomeno,
                        OnItemClicked = (s) => OnUpdateDiorthomenoClicked(true)
                    }
                }
            },
        };
    }

    public async void OnUpdateDiorthomenoClicked(bool newEinaiDiorthomenoValue)
    {
        IsLoading = true;
        // The local DTO already holds the new value before the call, whatever the call returns.
        DedoulevmenoDetailDto.EinaiDiorthomeno = newEinaiDiorthomenoValue;
        var result = await _dedoulevmenaHttpService.UpdateKatastasiDiorthomeno(DedoulevmenoDetailDto);
        IsLoading = false;
        if (result != null)
        {
            DedoulevmenoDetailDto = result;
            DedoulevmenoViewModel = new DedoulevmenoDetailVm(DedoulevmenoDetailDto);
            _InitializeActions();
            await DedoulemenoEditCompleted.InvokeAsync();
        }
    }
    
    /// <summary>
    /// Sends the DTO with the status already set by the caller; on success the returned copy
    /// replaces local state so the menu reflects the new status.
    /// </summary>
    public async Task OnChangeKatastasiDedoulevmenouSubmit()
    {
        IsLoading = true;
        var result = await _dedoulevmenaHttpService.ChangeKatastasiDedoulevmenou(DedoulevmenoDetailDto);
        IsLoading = false;
        if (result != null)
        {
            DedoulevmenoDetailDto = result;
            DedoulevmenoViewModel = new DedoulevmenoDetailVm(DedoulevmenoDetailDto);
            _InitializeActions();
            await DedoulemenoEditCompleted.InvokeAsync();
        }
    }

    public async Task OnSubmitDedoulevmenoEditClicked()
    {
        if (_ShowWarnMessageBeforeSubmit())
        {
            Dialogs["IsApocharaktirismosChtypimatonDialogOpen"] = true;
        }
        else
        {
            await OnSubmitDedoulevmenoEdit();
        }
    }
    
    public async Task OnSubmitDedoulevmenoEdit()
    {
        // Clears any earlier warning before the update is sent.
        SubmissionWarnMessage = null;
        
        IsLoading = true;
        var result = await _dedoulevmenaHttpService.UpdateDedoulevmeno(DedoulevmenoDetailDto);
        IsLoading = false;
        if (result != null)
        {
            DedoulevmenoDetailDto = result;
            DedoulevmenoViewModel = new DedoulevmenoDetailVm(DedoulevmenoDetailDto);
            _InitializeActions();
            await DedoulemenoEditCompleted.InvokeAsync();
        }
    }
    
    private void _InitializeConfirmationDialogs()
    {
        Dialogs = new ExpandoObject();
        Dialogs.Add("IsUpdateProselefsiDialogOpen", false);
        Dialogs.Add("IsUpdateApochorisiDialogOpen", false);
    }

    /// <summary>
    /// The flag is closed whether or not the user confirmed. On confirmation the time of the first
    /// punch of the matching type is copied into the view model's Eisodos or Exodos, or null if no
    /// punch has that type.
    /// </summary>
    private void _OnConfirmationResultReceived(bool confirmed, string dialogToHandle)
    {
        Dialogs[dialogToHandle] = false;
        
        if (!confirmed)
            return;

        if (dialogToHandle == "IsUpdateProselefsiDialogOpen")
        {
            DedoulevmenoViewModel.Eisodos = DedoulevmenoViewModel.Dto.Chtypimata
                .FirstOrDefault(c => c.EidosEggrafisOras == EidosEggrafisOras.Proselefsi)?.Ora;
        }
        else if (dialogToHandle == "IsUpdateApochorisiDialogOpen")
        {
            DedoulevmenoViewModel.Exodos = DedoulevmenoViewModel.Dto.Chtypimata
                .FirstOrDefault(c => c.EidosEggrafisOras == EidosEggrafisOras.Apochorisi)?.Ora;
        }
    }

    private bool _ShowWarnMessageBeforeSubmit()
    {
        return false;
    }

    private void OnSelectedSelectedEidosEggrafisOrasChanged(int? selectedEidosChtypimatos, TermatikoEggrafiListDto chtypima)
    {
        // The int from the selector is cast to the enum and a null selection clears the type.
        // Picking Proselefsi or Apochorisi opens the matching confirmation; any other type opens
        // none.
        chtypima.EidosEggrafisOras = selectedEidosChtypimatos.HasValue ? (EidosEggrafisOras)selectedEidosChtypimatos : null;

        if (chtypima.EidosEggrafisOras == EidosEggrafisOras.Proselefsi)
        {
            Dialogs["IsUpdateProselefsiDialogOpen"] = true;
        }

        if (chtypima.EidosEggrafisOras == EidosEggrafisOras.Apochorisi)
        {
            Dialogs["IsUpdateApochorisiDialogOpen"] = true;
        }
    }
}

using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using Microsoft.AspNetCore.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Ergazomenoi;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.TyposYpologismou;

[Layout(typeof(LayoutChooser))]
[Authorize]
public partial class ParametrosSynartisis
{
    private TyposParametrouYpologismou? _selectedTyposParametrouYpologismou;
    private TyposOmadasStoicheiouMisthodosias? _selectedTyposOmadasStoicheiouMisthodosias;
    private string _selectedOmadaStoicheiou;
    private string _stoicheioSelectedKodikoOrId;
    private string _typosYpologismouKodikoOrId;
    private string _palaiosAsfalismenosIfReady;
    private string _kodikosErgazomenouIfReady;
    private string _eidosSymvasisIfReady;

    ///<inheritdoc />
    protected override async Task OnInitializedAsync()
    {
        TypoiParametrouYpologismou = EnumHelper.GetDescriptionsListEnum<TyposParametrouYpologismou>();
        TypoiOmadasStoicheiouMisthodosias = EnumHelper.GetDescriptionsListEnum<TyposOmadasStoicheiouMisthodosias>();

        // All lookup lists are loaded here once, before the pickers that read them can be shown.
        OmadesStoicheiouPairs = await PairsHttpService.GetOmadesStoicheiouMisthodosiasForParametroAsync();
        EidiSymvasis = await PairsHttpService.GetEidiSymvasisBaseCached();
        // This loads at most SubsetRequest.Length (1000) formulas, sorted by Onoma. The combobox
        // filters this local list instead of calling the server again.
        SubsetTypoi = await TyposYpologismouHttpService.GetListSubset(SubsetRequest);
        // The formula being edited is removed so it cannot be picked as its own parameter. With an
        // Id of 0, nothing is removed.
        if (TyposYpologismouId!=0)
        {
            SubsetTypoi.Data = SubsetTypoi.Data.Where(ty => ty.Id != TyposYpologismouId).ToArray();
        }
    }

    /// <summary>
    /// Ο τρέχων τύπος υπολογισμού, που εξαιρείται από τη λίστα 
    /// των διαθέσιμων Τύπων Υπολογισμού.
    /// </summary>
    [Parameter] public int TyposYpologismouId { get; set; }

    /// <summary>
    /// Eπιστρέφει στον <see cref="ArthrosYpologismou"/> την 
    /// παράμετρο που επελέγη καθώς και μια τεχνική παράμετρο
    /// που καθορίζει το είδος της παραμέτρου.
    /// (π.χ. [TyposStoicheiou:4] για Παρουσίες.)
    /// </summary>
    [Parameter] public EventCallback<string> OnParametrosChanged { get; set; }

    [Parameter] public EventCallback OnProsthikiClicked { get; set; }

    [Inject] public PairsMisthodosiaHttpService PairsHttpService { get; set; }

    [Inject] public TyposYpologismouHttpService TyposYpologismouHttpService { get; set; }

    [Inject] public ErgazomenosProsopikoHttpService _ergazomenosHttpService { get; set; }

    [Inject]
    private IToaster Toaster { get; set; }

    private List<Pair<TyposOmadasStoicheiouMisthodosias, string>> TypoiOmadasStoicheiouMisthodosias { get; set; }
    private List<Pair<TyposParametrouYpologismou, string>> TypoiParametrouYpologismou { get; set; }
    private List<Pair<string, string>> OmadesStoicheiouPairs { get; set; }
    private List<EidosSymvasisBaseDto> EidiSymvasis { get; set; }

    #region For If        

    #region Συνθήκη Παλαιού Ασφαλισμένου for if

    // Το standalone ComboBox AsfalismenoiSearch δεν γίνεται να βγάλει το id του 
    // ασφαλισμένου, έτσι το αντικαθιστώ με σταθμισμένο ComboBox.
    private List<Pair<int, string>> PalaiosAsfalismenosPairs { get; set; } =
        new()
        {
            new(0, "Όχι"), new(1, "Ναι")
        };

    #endregion

    #region Συνθήκη Κωδικού Εργαζομένου for if

    #endregion

    #region Συνθήκη είδους εργασίας

    #endregion

    #region Τύποι Υπολογισμού for if

    // Για τον τύπο υπολογισμού καθώς δεν υπάρχει paging στην παραμετροποίηση
    // 1. τραβάω απ' το http μια μεγάλη λίστα τύπων υπολογισμού
    // 2. αν οι τύποι είναι παρά πολλοί, όρισα κάποιο όριο πάνω από το οποίο 
    // θα φορτώνου ν μόνο οι πρώτοι (από το όριο και ύστερα) τύποι υπολογισμού
    // 3. * καθώς όμως είναι ποιο γρήγορη αναζήτηση στα local, από το να κάνουμε 
    // a. κάθε φορά http call με το filter που επέλεξε ο χρήστης και 
    // b. μην του φέρει και κανένα αποτέλεσμα (see the irony) 
    // το Combobox.Filter διαλέγει τους τύπους υπολογισμού από τη Local λίστα.
    // Βέβαια, μπορεί να μην έχει φέρει στη λίστα όλους τους τύπους, 
    // αλλά το ξεπερνάμε με το κριτήριο (2) που προείπαμε
    private SubsetRequest SubsetRequest { get; set; } = new()
    {
        Length = 1000,
        Filters = new(),
        Sorts = new() { new("Onoma", false) }
    };

    /// <summary>
    /// Stays null until OnInitializedAsync has loaded it.
    /// </summary>
    private DataModel.Subset<TyposYpologismouListDto>? SubsetTypoi { get; set; }

    #endregion

    #endregion

    #region Parameters

    /// <summary>
    /// The selected parameter type. Types that need no further selection 
    /// are returned at once as [Type].
    /// </summary>
    private TyposParametrouYpologismou? SelectedTyposParametrouYpologismou
    {
        get => _selectedTyposParametrouYpologismou;
        set
        {
            // Kinds in this list need a second pick before a token exists, so only their picker is
            // shown. Any other non-null kind is sent at once as "[Kind]", using the enum name.
            // Clearing the box (null) sends nothing.
            if (value != null)
                if (value != TyposParametrouYpologismou.Stoicheio &&
                    value != TyposParametrouYpologismou.TyposStoicheiou &&
                    value != TyposParametrouYpologismou.OmadaStoicheiou &&
                    value != TyposParametrouYpologismou.PalaiosAsfalismenos &&
                    value != TyposParametrouYpologismou.KodikosErgazomenou &&
                    value != TyposParametrouYpologismou.EidosSymvasis &&
                    value != TyposParametrouYpologismou.TyposYpologismou)
                    OnParametrosChanged.InvokeAsync($"[{value}]");

            // The value is stored even when nothing was sent, so the switch in the markup can
            // render the follow-up picker for that kind.
            _selectedTyposParametrouYpologismou = value;
        }
    }

    /// <summary>
    /// When the user selects the Tύπο from [TyposStoicheiou:Tύπο], 
    /// a property of type <see cref="TyposOmadasStoicheiouMisthodosias"/> gets the <see cref="TyposOmadasStoicheiouMisthodosias"/> enum.
    /// </summary>
    private TyposOmadasStoicheiouMisthodosias? SelectedTyposOmadasStoicheiouMisthodosias
    {
        get => _selectedTyposOmadasStoicheiouMisthodosias;
        set
        {
            // The token carries the numeric enum value, not its name or description, e.g.
            // "[TyposStoicheiou:4]".
            if (value != null)
                OnParametrosChanged.InvokeAsync($"[TyposStoicheiou:{(int)value}]");
            _selectedTyposOmadasStoicheiouMisthodosias = value;
            StateHasChanged();
        }
    }

    private string SelectedOmadaStoicheiou
    {
        get => _selectedOmadaStoicheiou;
        set
        {
            if (!string.IsNullOrEmpty(value))
                OnParametrosChanged.InvokeAsync($"[OmadaStoicheiou{value}]");
            _selectedOmadaStoicheiou = value;
        }
    }

    public string StoicheioSelectedKodikoOrId
    {
        get => _stoicheioSelectedKodikoOrId;
        set
        {
            // The value already carries its ":" or "!" prefix, so it is appended straight after
            // the name. Null or empty values are stored but never sent.
            if (!string.IsNullOrEmpty(value))
                OnParametrosChanged.InvokeAsync($"[Stoicheio{value}]");
            _stoicheioSelectedKodikoOrId = value;
        }
    }

    public string TyposYpologismouKodikoOrId
    {
        get => _typosYpologismouKodikoOrId;
        set
        {
            if (!string.IsNullOrEmpty(value))
                OnParametrosChanged.InvokeAsync($"[TyposYpologismou{value}]");
            _typosYpologismouKodikoOrId = value;
        }
    }
    public string PalaiosAsfalismenosIfReady
    {
        get => _palaiosAsfalismenosIfReady;
        set
        {
            // Condition tokens put the value after the closing bracket, e.g.
            // "[PalaiosAsfalismenos]=1" for Ναι.
            if (!string.IsNullOrEmpty(value))
                OnParametrosChanged.InvokeAsync("[PalaiosAsfalismenos]" + value);
            _palaiosAsfalismenosIfReady = value;
        }
    }
    public string KodikosErgazomenouIfReady
    {
        get => _kodikosErgazomenouIfReady;
        set
        {
            if (!string.IsNullOrEmpty(value))
                OnParametrosChanged.InvokeAsync("[KodikosErgazomenou]" + value);
            _kodikosErgazomenouIfReady = value;
        }
    }
    public string EidosSymvasisIfReady
    {
        get => _eidosSymvasisIfReady;
        set
        {
            if (!string.IsNullOrEmpty(value))
                OnParametrosChanged.InvokeAsync("[EidosSymvasis]" + value);
            _eidosSymvasisIfReady = value;
        }
    }

    #endregion

    private void InsertSelectedProtypo(StoicheioMisthodosiasProtypoListDto selectedProtypo)
    {
        // The Taldevel code is preferred over the Id. The prefix tells them apart, e.g.
        // "[Stoicheio:123]" for a code and "[Stoicheio!57]" for an Id.
        if (selectedProtypo.KodikosTaldevel != null)
            StoicheioSelectedKodikoOrId = $":{selectedProtypo.KodikosTaldevel}";
        else
            StoicheioSelectedKodikoOrId = $"!{selectedProtypo.Id}";
    }

    /// <summary>
    /// Q: Γιατί έφτιαξα <see cref="InsertSelectedTypoYpologismou"/> 
    /// αφού θα μπορούσε το telerik combobox να επαναχρησιμοποιηθεί
    /// όπως τα ComboBox των <see cref="InsertSelectedTypoYpologismou"/> κ.ο.κ;
    /// A: Γιατί δεν υπάρχει true/false logical operator για τα Collection filters,
    /// π.χ. όπως είχα κάνει το query string στο Typos Ypologismou ComboBox:
    /// Filters=PropertyName%3DOmoniTarif%7CICollection%3CEntityDto%3CGuid%3E%3EOperator%3DAny%7COperatorQuery%5BId%5D%3DStoicheioMisthodosiasId%253dXRIST%0DOmoniTarif.StoicheioMisthodosiasId%3DNE%253dXRIST%26NEcontainsrelOmoniTarif_StoicheioMisthodosiasId_XRIST
    /// Δεν μπορούσα να φέρω τα <see cref="StoicheioMisthodosiaList"/>, που δεν έχουν εφαρμογή σ' αυτόν τον τύποΥπολογισμού</see>
    /// 
    /// Ούτε-με την τακτική "Operator=Includes-> StoicheioMisthodosias&Pair(TargetId,Id) 
    /// = ... " έβγαζε αποτέλεσμα (???????????????).
    /// </summary>
    private void InsertSelectedTypoYpologismou(int? selectedTyposId)
    {
        // The lookup uses only the locally loaded subset, which is the same list the combobox
        // shows. A cleared selection (null) matches nothing, so no token is sent.
        var typosYpologismouDto = SubsetTypoi.Data.FirstOrDefault(ty => ty.Id == selectedTyposId);

        if (typosYpologismouDto != null)
            if (typosYpologismouDto.KodikosTaldevel != null)
                TyposYpologismouKodikoOrId = $":{typosYpologismouDto.KodikosTaldevel}";
            else
                TyposYpologismouKodikoOrId = $"!{typosYpologismouDto.Id}";
    }

    private void InsertIfReadyPalaiosAsfalismenos(int? selectedKey)
    {
        // Keys come from PalaiosAsfalismenosPairs, 0 for Όχι and 1 for Ναι. Clearing the box gives
        // null and sends nothing.
        if (selectedKey != null)
            PalaiosAsfalismenosIfReady = $"={selectedKey}";
    }

    private async Task InsertIfReadyKodikosErgazomenou(int? selectedErgazomenosId)
    {
        if (selectedErgazomenosId != null)
        {
            // The search returns only an Id, but the token needs the employee's Kodikos, so the
            // employee is fetched first.
            var ergazomenosDto = await _ergazomenosHttpService.GetById(selectedErgazomenosId.Value);
            if (ergazomenosDto != null)
            {
                // With no Kodikos no token is sent, and the user gets an error telling them to add
                // the code and try again.
                if (!string.IsNullOrEmpty(ergazomenosDto.Kodikos))
                    KodikosErgazomenouIfReady = "=" + ergazomenosDto.Kodikos;
                else
                    Toaster.Error($"Ο Εργαζόμενος {ergazomenosDto.Onoma} {ergazomenosDto.Eponimo} με Id {ergazomenosDto.Id} δεν έχει καταχωρημένο κωδικό. Η προσθήκη της παραμέτρου δεν ολοκληρώθηκε. Ενημερώστε τον κωδικό του Εργαζομένου και επαναλάβετε την διαδικασία.");
            }
        }
    }

    private void InsertIfReadyEidosSymvasis(int? selectedEidosSymvasisId)
    {
        // The token holds the contract type Id, not its description, e.g. "[EidosSymvasis]=3".
        if (selectedEidosSymvasisId != null)
            EidosSymvasisIfReady = $"={selectedEidosSymvasisId}";
    }

}

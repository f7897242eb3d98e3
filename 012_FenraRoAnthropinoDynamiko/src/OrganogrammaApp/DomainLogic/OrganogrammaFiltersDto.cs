namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

/// <summary>
/// The organisation chart filters of the lists: chart, units (with or without the units below them),
/// positions, employees and working hours, on a date of the chart.
/// </summary>
public class OrganogrammaFiltersDto
{
    public List<int> OrganogrammaIds { get; set; } = new();
    public List<int> MonadesIds { get; set; } = new();
    public List<int> MonadesMeYpagomenesIds { get; set; } = new();
    public bool MeYpagomenesMonades { get; set; }
    public List<int> TheseisIds { get; set; } = new();
    public List<int> ErgazomenoiIds { get; set; } = new();
    public List<int> OrarioIds { get; set; } = new();
    public DateTime? ImerominiaOrganogrammatos { get; set; } = DateTime.Today;
    public string Eponimo { get; set; }
    public string Onoma { get; set; }
    public bool KladosStinEnergiSymvasi { get; set; }
    public bool EidikotitaStinEnergiSymvasi { get; set; }
    public bool KatigoriaEkpaidefsisStinEnergiSymvasi { get; set; }
    public bool EidosSymvasisStinEnergiSymvasi { get; set; }
    public bool EidosErgazomenouStinEnergiSymvasi { get; set; }
    public bool EidosApascholisisStinEnergiSymvasi { get; set; }
    public bool VareaStinEnergiSymvasi { get; set; }

    /// <summary>
    /// True when nothing is selected: no chart, unit, position, employee or working hours and no name.
    /// </summary>
    public bool IsEmpty =>
        !(OrganogrammaIds?.Any() ?? false) && !(MonadesIds?.Any() ?? false) && !(TheseisIds?.Any() ?? false) &&
        !(ErgazomenoiIds?.Any() ?? false) && !(OrarioIds?.Any() ?? false) &&
        string.IsNullOrWhiteSpace(Eponimo) && string.IsNullOrWhiteSpace(Onoma);
}

/*
 * Excel-shaped import model for one Dayk employee: a root object holding per-employee values, plus
 * four child lists of plain rows. The rows have no ids of their own, so a row belongs to its
 * parent only by being inside one of its lists. The root carries ErgazomenosAfm but no database
 * id.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

public class DaykErgazomenosExcelDto
{
    public DateTime ImniaDiakopisMisthodosias { get; set; }
    public string IBAN { get; set; }
    public decimal PosostoTeleftaiouEXY { get; set; }
    /// <summary>
    /// Nullable, unlike ImniaDiakopisMisthodosias, so a missing date stays null instead of becoming
    /// DateTime.MinValue.
    /// </summary>
    public DateTime? ImniaChorigisisTeleftaiouEXY { get; set; }
    public string ErgazomenosAfm { get; set; }

    /// <summary>
    /// Both klimakio lists use MisthVathmKlimakioExcelDto, so the only thing that tells their rows
    /// apart is which list holds them.
    /// </summary>
    public List<MisthVathmKlimakioExcelDto> MisthologikaKlimakia { get; set; }
    public List<MisthVathmKlimakioExcelDto> VathmologikaKlimakia { get; set; }
    public List<PayrollExcelDto> Payrolls { get; set; }
    public List<EggrafiExcelDto> Eggrafes { get; set; }
}

public class MisthVathmKlimakioExcelDto
{
    public DateTime ImerominiaXorigisis { get; set; }
    public decimal PosostoXronoepidomatos { get; set; }
    public string ApofasiPerigrafi { get; set; }
}

public class PayrollExcelDto
{
    /// <summary>
    /// Typos and ApodoxiKratisi are plain strings here, while DaykErgazomenosPayrollDto types them
    /// as enums, so the text must be mapped before it can fill that DTO.
    /// </summary>
    public string Typos { get; set; }
    public string ApodoxiKratisi { get; set; }
    public string KodikosEapApodoxis { get; set; }
    public string KodikosEapKratisis { get; set; }
    public bool AnadromikiDiafora { get; set; }
    public string PerigrafiStoicheiou { get; set; }
    public decimal Poso { get; set; }
}

public class EggrafiExcelDto
{
    /// <summary>
    /// Each row is identified by Etos and Minas, but nothing here stops two rows from having the
    /// same month.
    /// </summary>
    public int Etos { get; set; }
    public int Minas { get; set; }
    public decimal KyriaSintaxiApodoxes { get; set; }
    public decimal KyriaSintaxiKratiseis { get; set; }
    public decimal MTPYApodoxes { get; set; }
    public decimal MTPYKratiseis { get; set; }
    public decimal EpikourikisApodoxes { get; set; }
    public decimal EpikourikisKratiseis { get; set; }
    public decimal EpikourikisProsthetesApodoxes { get; set; }
    public decimal PronoiaApodoxes { get; set; }
    public decimal PronoiaKratiseis { get; set; }
    public decimal VasikosMisthos { get; set; }
    public decimal Xronoepidoma { get; set; }
    public int ImeresAsfalisis { get; set; }
    public string Simeioseis { get; set; }
}

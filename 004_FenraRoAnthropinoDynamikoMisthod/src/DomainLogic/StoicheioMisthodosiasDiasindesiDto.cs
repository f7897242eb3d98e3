/*
 * Builds a link record from a StoicheioMisthodosiasOldDesktopDto, or an empty one for manual
 * filling, and exposes a string key for the link. The key uses StoicheioMisthodosiasProtypoId when
 * it is set, otherwise the old group letter and display codes.
 */
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

public class StoicheioMisthodosiasDiasindesiDto
{
    public StoicheioMisthodosiasDiasindesiDto()
    {
    }
    
    /// <summary>
    /// Copies the old fields across. The group letter also selects the enum value, and any letter
    /// outside the five cases leaves TyposOmadasStoicheiou at the enum's default.
    /// </summary>
    public StoicheioMisthodosiasDiasindesiDto(StoicheioMisthodosiasOldDesktopDto oldDto)
    {
        switch (oldDto.Omada)
        {
            case "Α":
                TyposOmadasStoicheiou = TyposOmadasStoicheiouMisthodosias.Apodochi;
                break;
            case "Ε":
                TyposOmadasStoicheiou = TyposOmadasStoicheiouMisthodosias.Ergodotiki;
                break;
            case "Κ":
                TyposOmadasStoicheiou = TyposOmadasStoicheiouMisthodosias.Kratisi;
                break;
            case "Δ":
                TyposOmadasStoicheiou = TyposOmadasStoicheiouMisthodosias.Daneio;
                break;
            case "Φ":
                TyposOmadasStoicheiou = TyposOmadasStoicheiouMisthodosias.Foros;
                break;
        }
        
        OldTyposOmadas = oldDto.Omada;
        AAEmfanisisOmadas = oldDto.Kodikos;
        AAEmfanisisStoicheiou = oldDto.AA;
        PerigrafiOmadas = oldDto.EktyposiEidous;
        PerigrafiEktiposisId = oldDto.EktyposiProtipou;
        PerigrafiEktiposisStoicheiou = oldDto.EktyposiProtipou;
        // Converts the nullable number to text and keeps null as null, for example 401 becomes
        // "401".
        KodikosEap = oldDto.KodikosEap!=null?oldDto.KodikosEap.GetValueOrDefault().ToString():null;
    }
    
    public string MonadikosKodikosDiasindesis
    {
        get
        {
            // With template 5 and PerigrafiEktiposisId "2" the key is "5-2". Without a template,
            // group "Κ" with codes "3" and "7" gives "Κ;3;7". A null part prints as empty text.
            if (StoicheioMisthodosiasProtypoId.HasValue)
            {
                return $"{StoicheioMisthodosiasProtypoId}-{PerigrafiEktiposisId}";
            }
            
            return $"{OldTyposOmadas};{AAEmfanisisOmadas};{AAEmfanisisStoicheiou}";
        }
    }

    public TyposOmadasStoicheiouMisthodosias TyposOmadasStoicheiou { get; set; }
    public int? StoicheioMisthodosiasProtypoId { get; set; }
    
    public string? OldTyposOmadas { get; set; }
    public string? AAEmfanisisOmadas { get; set; }
    public string? AAEmfanisisStoicheiou { get; set; }
    public string? PerigrafiOmadas { get; set; }
    public string? PerigrafiEktiposisId { get; set; }
    public string? PerigrafiEktiposisStoicheiou { get; set; }
    public string? KodikosEap { get; set; }
}

public class StoicheioMisthodosiasOldDesktopDto
{
    public string Omada { get; set; }
    public string Kodikos { get; set; }
    public string AA { get; set; }
    public string? EktyposiEidous { get; set; }
    public string? EktyposiProtipou { get; set; }
    public int? KodikosEap { get; set; }
}

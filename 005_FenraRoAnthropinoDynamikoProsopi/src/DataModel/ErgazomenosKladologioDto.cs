/*
 * Flat DTO, not an entity, with one ErgazomenosId's identity fields and eight description strings
 * in Palios/Neos pairs. Four computed properties each join one Klados/Eidikotita pair into a
 * labelled line. Each tests its two inputs with string.IsNullOrEmpty and prefixes a present value
 * with "Κ: " or "E: ".
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

public class ErgazomenosKladologioDto
{
    public int ErgazomenosId { get; set; }
    public string? Onoma { get; set; }
    public string? Eponimo { get; set; }
    public string? Patronimo { get; set; }
    public string? EidosSymvasisPerigrafi { get; set; }
    public string? Kodikos { get; set; }
    public string? Afm { get; set; }

    public string? PaliosKladosPerigrafi { get; set; }
    public string? PaliaEidikotitaPerigrafi { get; set; }
    public string? NeosKladosPerigrafi { get; set; }
    public string? NeaEidikotitaPerigrafi { get; set; }
    public string? PaliosKladosKathikontonPerigrafi { get; set; }
    public string? PaliaEidikotitaKathikontonPerigrafi { get; set; }
    public string? NeosKladosKathikontonPerigrafi { get; set; }
    public string? NeaEidikotitaKathikontonPerigrafi { get; set; }
    public string PaliosKladosEidikotitaPerigrafi
    {
        get
        {
            // The result is never empty, and it keeps two spaces between the parts. With "A" and
            // "B" the result is "Κ: A  E: B", because the trailing space after A is followed by
            // the joining space. With only Eidikotita "B" it is " E: B". With neither it is a
            // single " ".
            return (!string.IsNullOrEmpty(this.PaliosKladosPerigrafi) ? "Κ: " + this.PaliosKladosPerigrafi + " " : "") + " " + (!string.IsNullOrEmpty(this.PaliaEidikotitaPerigrafi) ? "E: " + this.PaliaEidikotitaPerigrafi : "");
        }
    }
    public string NeosKladosEidikotitaPerigrafi
    {
        get
        {
            // Uses the same composition and spacing as PaliosKladosEidikotitaPerigrafi, over the
            // Neos pair.
            return (!string.IsNullOrEmpty(this.NeosKladosPerigrafi) ? "Κ: " + this.NeosKladosPerigrafi + " " : "") + " " + (!string.IsNullOrEmpty(this.NeaEidikotitaPerigrafi) ? "E: " + this.NeaEidikotitaPerigrafi : "");
        }
    }
    public string PaliosKladosEidikotitaKathikontonPerigrafi
    {
        get
        {
            // Uses the same composition, over the Palios Kathikonton pair.
            return (!string.IsNullOrEmpty(this.PaliosKladosKathikontonPerigrafi) ? "Κ: " + this.PaliosKladosKathikontonPerigrafi + " " : "") + " " + (!string.IsNullOrEmpty(this.PaliaEidikotitaKathikontonPerigrafi) ? "E: " + this.PaliaEidikotitaKathikontonPerigrafi : "");
        }
    }
    public string NeosKladosEidikotitaKathikontonPerigrafi
    {
        get
        {
            // Uses the same composition, over the Neos Kathikonton pair.
            return (!string.IsNullOrEmpty(this.NeosKladosKathikontonPerigrafi) ? "Κ: " + this.NeosKladosKathikontonPerigrafi + " " : "") + " " + (!string.IsNullOrEmpty(this.NeaEidikotitaKathikontonPerigrafi) ? "E: " + this.NeaEidikotitaKathikontonPerigrafi : "");
        }
    }
}

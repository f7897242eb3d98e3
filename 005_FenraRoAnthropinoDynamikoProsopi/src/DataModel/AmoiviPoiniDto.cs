/*
 * Entity DTO with an int key, tagged AmoiviPoini, tied to a record through ErgazomenosId. It holds
 * a required Perigrafi, flags, an optional decision number and date, free-text fields and two
 * pause flags. It has no computed members.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

[EntityType("AmoiviPoini")]
public class AmoiviPoiniDto : EntityDto<int>
{
    public string Perigrafi { get; set; } = null!;
    public bool Prokatarktiki { get; set; }
    public bool EDE { get; set; }
    public bool KlithikeSeApologia { get; set; }
    public string? ArithmosApofasis { get; set; }
    public DateTime? ImerominiaApofasis { get; set; }
    public string? Paratiriseis { get; set; }
    public string? Entoleas { get; set; }
    public string? Eidos { get; set; }

    public bool PausiKlimakiou { get; set; }
    public bool PausiVathmou { get; set; }

    public int ErgazomenosId { get; set; }
}

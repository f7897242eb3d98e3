/*
 * Entity DTO that merges the fields of ErgazomenosEntaksiDto and ErgazomenosApochorisiDto under a
 * Typos discriminator. Both Tropos ids are nullable, and the shared Foreas, Nomos and Imerominia
 * fields stand in for their separately named counterparts. It carries no EntityType attribute.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

public class ErgazomenosEntaksiApochorisiDto : EntityDto<int>
{
    public TyposEntaksiApochorisi Typos { get; set; }
    public int ErgazomenosId { get; set; }
    public string ErgazomenosPerigrafi { get; set; } = null!;

    public int? TroposApochorisisId { get; set; }
    public int? TroposEntaksisId { get; set; }
    public string? Foreas { get; set; }
    public string? Nomos { get; set; }
    public DateTime? Imerominia { get; set; }
    public DateTime? ImerominiaLixis { get; set; }

    public string ApofasiArithmos { get; set; } = null!;
    public DateTime ImerominiaApofasis { get; set; }
    /// <summary>
    /// This list starts as null! rather than an empty list, so it must be assigned before anything
    /// enumerates it.
    /// </summary>
    public List<string> TopothetiseisPerigrafi { get; set; } = null!;
    public string? Scholio { get; set; }

    public string? FekArithmos { get; set; }
    public DateTime? ImerominiaFek { get; set; }

    public int? ProtokolloId { get; set; }
    public string? ProtokolloArithmos { get; set; }
    public DateTime? ProtokolloImerominia { get; set; }
    public bool ProtokolloIsAuto { get; set; }
}

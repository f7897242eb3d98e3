/*
 * Entity DTO, tagged ErgazomenosEntaksi, shaped like ErgazomenosApochorisiDto but keyed by
 * TroposEntaksisId. It uses Proeleusis-suffixed location fields and has no computed description.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

[EntityType("ErgazomenosEntaksi")]
public class ErgazomenosEntaksiDto : EntityDto<int>
{
    public int ErgazomenosId { get; set; }
    public int TroposEntaksisId { get; set; }
    public string? ForeasProeleusis { get; set; }
    public string? NomosProeleusis { get; set; }
    public DateTime? ImerominiaEntaksis { get; set; }
    public DateTime? ImerominiaLixis { get; set; }

    public string ApofasiArithmos { get; set; } = null!;
    /// <summary>
    /// This date is nullable here, unlike ImerominiaApofasis in ErgazomenosApochorisiDto, so
    /// copying between the two needs a null case.
    /// </summary>
    public DateTime? ImerominiaApofasis { get; set; }
    public string? Scholio { get; set; }

    public string? FekArithmos { get; set; }
    public DateTime? ImerominiaFek { get; set; }

    public int? ProtokolloId { get; set; }
    public string? ProtokolloArithmos { get; set; }
    public DateTime? ProtokolloImerominia { get; set; }
    public bool ProtokolloIsAuto { get; set; }
}

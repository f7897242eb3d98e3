/*
 * Data transfer type registered by name through EntityType and keyed by an int from EntityDto. It
 * holds an employee id, an event kind and date, source fields and optional reference fields, with
 * no logic.
 */
using System.ComponentModel.DataAnnotations;
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
/// <summary>
/// Αφορά στην εγγραφή : "ServiceEntity/YpiresiakiMetavoli"
/// </summary>
[EntityType($"YpiresiakiMetavoli")]
public class YpiresiakiMetavoliDto : EntityDto<int>
{
    public int ErgazomenosId { get; set; }
    public string Perigrafi { get; set; }
    public EidosMetavolis EidosMetavolis { get; set; }
    public DateTime ImerominiaGegonotos { get; set; }
    public int RelativeEntityId { get; set; }
    public int ProelefsiMetavolisId { get; set; }
    public string ProelefsiMetavolisPerigrafi { get; set; }
    public string ProelefsiMetavolisKodikosTaldevel { get; set; }
    public string ApofasiArithmos { get; set; }
    public DateTime? ImerominiaApofasis { get; set; }
    public string Scholio { get; set; }
    public string FekArithmos { get; set; }
    public DateTime? ImerominiaFek { get; set; }
    /// <summary>
    /// The protocol id, number and date may all be absent, while ProtokolloIsAuto is a plain bool
    /// that reads false when unset.
    /// </summary>
    public int? ProtokolloId { get; set; }
    public string ProtokolloArithmos { get; set; }
    public DateTime? ProtokolloImerominia { get; set; }
    public bool ProtokolloIsAuto { get; set; }
}

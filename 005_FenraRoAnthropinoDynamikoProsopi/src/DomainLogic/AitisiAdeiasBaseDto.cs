/*
 * Carries the header fields of an AitisiAdeias record: the ErgazomenosId link and name fields,
 * status, protocol and decision numbers with their dates, YgeionomikiEpitropi fields, and audit
 * fields for IAudited. It derives from EntityDto<int> and carries the entity type name
 * AitisiAdeias through its attribute.
 */
using System.ComponentModel.DataAnnotations;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.Core.Domain.Auditing;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

[EntityType("AitisiAdeias")]
public class AitisiAdeiasBaseDto : EntityDto<int>, IAudited
{
    public int ErgazomenosId { get; set; }
    public int? YgeionomikiEpitropiId { get; set; }
    public string Kodikos { get; set; }
    public string Onoma { get; set; }
    public string Eponimo { get; set; }
    public string OnomaPatros { get; set; }
    public DateTime? ImerominiaPeratosis { get; set; }
    public KatastasiAitisis KatastasiAitisis { get; set; }
    /// <summary>
    /// Computed from KatastasiAitisis through GetDescription on each read, so it has no setter and
    /// follows any status change.
    /// </summary>
    public string KatastasiAitisisDescription => KatastasiAitisis.GetDescription();
    public DateTime? ImerominiaYpovolis { get; set; }
    public string Scholio { get; set; }
    public string YgeionomikiEpitropiPerigrafi { get; set; }
    /// <summary>
    /// The three protocol and decision numbers are capped at 50 characters by MaxLength, which
    /// DataAnnotations validation checks. The dates beside them are nullable, so a number can be
    /// stored without a date.
    /// </summary>
    [MaxLength(50)]
    public string ProtokolloAitisisArithmos { get; set; }
    public DateTime? ProtokolloAitisisImerominia { get; set; }
    public bool ProtokolloAitisisIsAuto { get; set; }
    [MaxLength(50)]
    public string ProtokolloApofasisArithmos { get; set; }
    public DateTime? ProtokolloApofasisImerominia { get; set; }
    public bool ProtokolloApofasisIsAuto { get; set; }
    [MaxLength(50)]
    public string ApofasiArithmos { get; set; }
    public DateTime? ApofasiImerominia { get; set; }
    public string CreatorUserId { get; set; }
    public DateTime CreationTime { get; set; }
    public bool PrepeiNaPaeiYgeionomikiEpitropi { get; set; }
    public string LastModifierUserId { get; set; }
    public DateTime? ImerominiaTropopoiisis { get; set; }
    public DateTime? LastModificationTime { get; set; }
    /// <summary>
    /// Nullable, so it may stay unset; the referral protocol number below shares the 50-character
    /// cap.
    /// </summary>
    public KatastasiYgeionomikisEpitropisAitisis? KatastasiYgeionomikisEpitropis { get; set; }
    [MaxLength(50)]
    public string ArProtParapompisYgeionomikisEpitropis { get; set; }
    public DateTime? ImProtParapompisYgeionomikisEpitropis { get; set; }
    public DateTime? EksetasiYgeionomikisEpitropisImerominia { get; set; }
    public DateTime? EnimerosiArmodiasDiefthynsisImerominia { get; set; }
}

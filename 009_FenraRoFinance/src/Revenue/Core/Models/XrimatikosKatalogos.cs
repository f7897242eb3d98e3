/*
 * Maps one row of the XrimatikosKatalogos table, keyed by a long Id and exposed as IEntity<long>.
 * Besides its own columns it holds Protis* text and date fields, protocol numbers and Kalikratis
 * fields. It links to EtosSynergasia, Triplotipo, KaEsodon, Ypalilos, Efarmogi and Perioxh through
 * the matching key properties. Eggrafes holds XrimatikosKatalogosEggrafh rows, which point back
 * through their XrimatikosKatalogosId. StoixeiaABebaiosis is not stored and stays null unless code
 * assigns it.
 */
using FenraRo.Core.Domain;
using FenraRo.Finance.Core.Models;
using FenraRo.Finance.Proypologismos.Core.Models.Db;
using FenraRo.Finance.Revenue.Core.Models.DbViews;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Finance.Revenue.Core.Models;

[Table("XrimatikosKatalogos")]
public class XrimatikosKatalogos : IEntity<long>
{
    [Key]
    [Column("ID")]
    public long Id { get; set; }

    [Column("ProigoumenisXrisisID")]
    public long? ProigoumenisXrisisId { get; set; }

    [Column("ProtisXrisisID")]
    public int? ProtisXrisisId { get; set; }

    public string? ProtisXrisisKA { get; set; }

    public string? ProtisXrisisPerigrafiKA { get; set; }

    public string? ProtisXrisisArithmosTriplotipou { get; set; }

    public string? ProtisBebaiosisGenLog { get; set; }

    public DateTime? ProtisXrisisHmerominiaTriplotipou { get; set; }

    public string? XrisiProtisBebaiosis { get; set; }

    [Column("KAID")]
    public long KaEsodonId { get; set; }

    /// <summary>
    /// The column is XrisiID, but the EtosSynergasia navigation names this property, EtosId; raw
    /// SQL must use XrisiID.
    /// </summary>
    [Column("XrisiID")]
    public int EtosId { get; set; }

    public string? PerigrafiKatalogou { get; set; }

    public int? EfarmogiID { get; set; }

    public long? PerioxhID { get; set; }

    public int? YpalilosID { get; set; }

    public bool? Diegrameno { get; set; }

    public bool DiathesimosGiaEispraxi { get; set; }

    public DateTime? HmerominiaDiagrafis { get; set; }

    public DateTime? HmerominiaKataxorisis { get; set; }

    public int? AAXrisis { get; set; }

    public bool? isTrexousasXrisis { get; set; }

    public bool? exeiEfarmogi { get; set; }

    public bool? StoixeiaABebaiosisUpdated { get; set; }

    public string? KalikratisID { get; set; }

    public string? KalikratisSource { get; set; }

    public string? KalikratisCompany { get; set; }

    public string? KalikratisOrganismos { get; set; }

    public string? TelosTag { get; set; }

    public int? AAProtokolou { get; set; }

    public DateTime? HmeromhniaProtokolou { get; set; }

    public int? AAProtokolouBebaiosis { get; set; }

    public DateTime? HmeromhniaProtokolouBebaiosis { get; set; }

    public string? AnagnoristikoKatalogou { get; set; }
    public long? TriplotipoId { get; set; }

    [ForeignKey("EtosId")]
    public EtosSynergasia? EtosSynergasia { get; set; }

    [ForeignKey(nameof(TriplotipoId))]
    public Triplotipo? Triplotipo { get; set; }

    /// <summary>
    /// Carries no ForeignKey attribute, so it pairs by the navigation-name-plus-Id convention with
    /// KaEsodonId, stored as KAID.
    /// </summary>
    public FenraRo.Finance.Proypologismos.Core.Models.Db.KaEsodon? KaEsodon { get; set; }

    [ForeignKey("YpalilosID")]
    public Ypalilos? Ypalilos { get; set; }

    [ForeignKey("EfarmogiID")]
    public Efarmogi? Efarmogi { get; set; }

    [ForeignKey("PerioxhID")]
    public Perioxh? Perioxh { get; set; }

    [NotMapped]
    public XrimatikosKatalogosStoixeiaABebaiosisView? StoixeiaABebaiosis { get; set; }

    /// <summary>
    /// Nullable and not initialised, so it is null until loaded or assigned; check it before
    /// iterating.
    /// </summary>
    public ICollection<XrimatikosKatalogosEggrafh>? Eggrafes { get; set; }

    public bool IsTransient()
    {
        return true;
    }
}

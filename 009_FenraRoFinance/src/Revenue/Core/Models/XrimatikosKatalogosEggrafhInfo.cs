/*
 * Carries one query result row for XrimatikosKatalogosEggrafh data. There is no Table or Key
 * attribute, so it is filled from a query whose column names match the Column attributes, and
 * every property is nullable. Beyond the row's own amounts it adds the totals SynoloEisprakseon,
 * SynoloDiagrafon, YpolipoXreosis and PosoProsafksisis. It also adds the flags HasDiakanonismo,
 * HasMetafora and IsDirty, AAKatalogou with HmerominiaKataxorisisKatalogou, StoixeiaTriplotipou,
 * and the Last* fields.
 */
using FenraRo.Core.Domain;
using FenraRo.Finance.Core.Models;
using FenraRo.Finance.Proypologismos.Core.Models.Db;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Revenue.Core.Models;

public class XrimatikosKatalogosEggrafhInfo
{
    [Column("ID")]
    public long? ID { get; set; }

    [Column("XrimatikosKatalogosID")]
    public long? XrimatikosKatalogosID { get; set; }

    [Column("AAXrisis")]
    public int? AAXrisis { get; set; }

    /// <summary>
    /// The column here is spelled OfiletisID, while XrimatikosKatalogosDoseisInfo reads
    /// OfeiletisID; each class needs the spelling its own query returns.
    /// </summary>
    [Column("OfiletisID")]
    public long? OfiletisID { get; set; }

    [Column("OfeilethsEponymia")]
    public string? OfeilethsEponymia { get; set; }

    [Column("Perigrafi")]
    public string? Perigrafi { get; set; }

    [Column("Poso")]
    public decimal? Poso { get; set; }

    [Column("PosostoFPA")]
    public decimal? PosostoFPA { get; set; }

    [Column("PosoFPA")]
    public decimal? PosoFPA { get; set; }

    [Column("SinolikoPoso")]
    public decimal? SinolikoPoso { get; set; }
    [Column("SinolikoPosoProsBebaiosi")]
    public decimal? SinolikoPosoProsBebaiosi { get; set; }


    [Column("hasDoseis")]
    public bool? HasDoseis { get; set; }

    [Column("hasDiakanonismo")]
    public bool? HasDiakanonismo { get; set; }

    [Column("KAID")]
    public long? KAID { get; set; }

    [Column("SynoloEisprakseon")]
    public decimal? SynoloEisprakseon { get; set; }

    [Column("SynoloDiagrafon")]
    public decimal? SynoloDiagrafon { get; set; }

    [Column("YpolipoXreosis")]
    public decimal? YpolipoXreosis { get; set; }

    [Column("PosoProsafksisis")]
    public decimal? PosoProsafksisis { get; set; }

    [Column("Diegrameno")]
    public bool? Diegrameno { get; set; }

    [Column("AAKatalogou")]
    public int? AAKatalogou { get; set; }


    [Column("HmerominiaKataxorisisKatalogou")]
    public DateTime? HmerominiaKataxorisisKatalogou { get; set; }

    [Column("HmerominiaLixis")]
    public DateTime? HmerominiaLixis { get; set; }

    [Column("hasMetafora")]
    public bool? HasMetafora { get; set; }

    [Column("EtosID")]
    public int? EtosID { get; set; }

    [Column("TriplotipoID")]
    public long? TriplotipoID { get; set; }
    [Column("StoixeiaTriplotipou")]
    public string? StoixeiaTriplotipou { get; set; }

    [Column("TelosTag")]
    public string? TelosTag { get; set; }
    [Column("TelosID1")]
    public long? TelosID1 { get; set; }

    [Column("TelosID2")]
    public long? TelosID2 { get; set; }

    [Column("TelosID3")]
    public long? TelosID3 { get; set; }

    /// <summary>
    /// Read straight from the query's IsDirty column; nothing in this class sets or clears it.
    /// </summary>
    [Column("IsDirty")]
    public bool? IsDirty { get; set; }

    //Properties of Last Prosfigeytewn
    [Column("LastApodeixhID")]
    public int? LastApodeixhId { get; set; }
    [Column("LastHmeromhniaApodeixhs")]
    public DateTime? LastHmeromhniaApodeixhs { get; set; }
    [Column("LastTrapezaID")]
    public int? LastTrapezaId { get; set; }
}

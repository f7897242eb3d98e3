/*
 * Holds one query result row by column name rather than a table: there is no Table or Key
 * attribute. Every property is nullable, so a row with missing values still fills. Several names
 * differ from their columns: XKEID becomes XrimatikosKatalogosEggrafiID, Dosi_AAXrisis becomes
 * AAXrisis, XKID becomes XrimatikosKatalogosID and XK_AAXrisis becomes
 * XrimatikosKatalogosAAXrisis. The query feeding it must return exactly those column names.
 */
using FenraRo.Core.Domain;
using FenraRo.Finance.Core.Models;
using FenraRo.Finance.Proypologismos.Core.Models.Db;
using FenraRo.Finance.Revenue.Core.Models.DbViews;
using System;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Revenue.Core.Models;

public class XrimatikosKatalogosDoseisInfo
{
    [Column("ID")]
    public long? ID { get; set; }

    [Column("XKEID")]
    public long? XrimatikosKatalogosEggrafiID { get; set; }

    [Column("Dosi_AAXrisis")]
    public int? AAXrisis { get; set; }

    [Column("OfeiletisID")]
    public long? OfiletisID { get; set; }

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

    [Column("HmerominiaLixis")]
    public DateTime? HmerominiaLixis { get; set; }

    [Column("naBebaiothei")]
    public bool? NaBebaiothei { get; set; }

    [Column("XKE_Perigrafi")]
    public string? XrimatikosKatalogosEggrafiPerigrafi { get; set; }


    [Column("XKID")]
    public long? XrimatikosKatalogosID { get; set; }

    [Column("TriplotipoID")]
    public long? TriplotipoID { get; set; }

    [Column("XK_AAXrisis")]
    public int? XrimatikosKatalogosAAXrisis { get; set; }

    [Column("KAID")]
    public long? KAID { get; set; }

    [Column("EtosID")]
    public int? EtosID { get; set; }

    [Column("HasDiakanonismo")]
    public bool? HasDiakanonismo { get; set; }

    [Column("SynoloEisprakseon")]
    public decimal? SynoloEisprakseon { get; set; }

    [Column("SynoloDiagrafon")]
    public decimal? SynoloDiagrafon { get; set; }

    /// <summary>
    /// Column Ypoloipo lands in YpolipoXreosis and Prosafksiseis in PosoProsafksisis; renaming
    /// either property does not change what is read, but changing the column name does.
    /// </summary>
    [Column("Ypoloipo")]
    public decimal? YpolipoXreosis { get; set; }

    [Column("Prosafksiseis")]
    public decimal? PosoProsafksisis { get; set; }
}

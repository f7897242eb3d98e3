/*
 * A Xep header row: issue date and amount, a Synalasomenos reference together with name and AFM
 * columns of its own, status, type, series, year and cancellation fields, and a group of Diavgeia
 * columns. It links to KatastasiXep, Tmima, Synalasomenos and SeiraXep through nullable foreign
 * keys and owns MerosParastatikou parts through Eggrafes. Only the key, HmeromhniaEkdosis, Poso
 * and EtosId are non-nullable value types, so those hold a value even on a new unsaved instance.
 */
using FenraRo.Finance.Core.Models;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models.XEP;

[Table("XEP")]
public class Xep
{
    [Key]
    [Column("XEPID")]
    public int XEPID { get; set; }
    
    /// <summary>
    /// Non-nullable DateTime, so a new instance holds DateTime.MinValue until this is set.
    /// </summary>
    [Column("HmeromhniaEkdosis")]
    public DateTime HmeromhniaEkdosis { get; set; }
    
    [Column("Poso")]
    public decimal Poso { get; set; }
    
    [Column("HmeromhniaExoflisis")]
    public DateTime? HmeromhniaExoflisis { get; set; }
    
    /// <summary>
    /// The Synalasomenos name and AFM columns below are stored on this row, separate from the
    /// Synalasomenos record; changing that record does not change them, and they can be filled even
    /// when this ID is null.
    /// </summary>
    [Column("SynalasomenosID")]
    public int? SynalasomenosId { get; set; }
    
    [Column("SynalasomenosOnoma")]
    public string SynalasomenosOnoma { get; set; }
    
    [Column("SynalasomenosEponimo")]
    public string SynalasomenosEponimo { get; set; }
    
    [Column("SynalasomenosEponymia")]
    public string SynalasomenosEponymia { get; set; }
    
    [Column("SynalasomenosAFM")]
    public string SynalasomenosAfm { get; set; }
    
    [Column("TmimaID")]
    public int? TmimaId { get; set; }
    
    [Column("TmimaArithmosEggrafou")]
    public int? TmimaArithmosEggrafou { get; set; }
    
    [Column("YpiresiaArithmosEggrafou")]
    public int? YpiresiaArithmosEggrafou { get; set; }
    
    [Column("HmeromhniaMetabolhs")]
    public DateTime? HmeromhniaMetabolhs { get; set; }
    
    [Column("ArithmosXEP")]
    public int? ArithmosXep { get; set; }
    
    [Column("AitiologiaDapanhs")]
    public string AitiologiaDapanhs { get; set; }
    
    /// <summary>
    /// No Column attribute; the property name matches the column by convention, and the Katastash
    /// navigation resolves through it.
    /// </summary>
    public int? KatastashID { get; set; }
    
    [Column("TyposID")]
    public int? TyposID { get; set; }

    [Column("HmeromhniaTameiou")] 
    public DateTime? HmeromhniaTameiou { get; set; }

    /// <summary>
    /// The property is EtosId but the column is EtosXrisis; no navigation uses it here.
    /// </summary>
    [Column("EtosXrisis")]
    public int EtosId { get; set; }

    [Column("ArithmosKathimerinou")]
    public int? ArithmosKathimerinou { get; set; }

    [Column("SeiraID")]
    public int? SeiraId { get; set; }

    [Column("HmeromhniaKataxorisisKathimerinou")]
    public DateTime? HmeromhniaKataxorisisKathimerinou { get; set; }

    [Column("AitiologiaAkyrosis")]
    public string AitiologiaAkyrosis { get; set; }

    [Column("HmeromhniaApodosisPropliromis")]
    public DateTime? HmeromhniaApodosisPropliromis { get; set; }

    [Column("HmeromhniaAkyrosis")]
    public DateTime? HmeromhniaAkyrosis { get; set; }

    [Column("ArithmosApofasisAkyrosis")]
    public string ArithmosApofasisAkyrosis { get; set; }

    [Column("Ekxorisi")]
    public string Ekxorisi { get; set; }

    [Column("EkxorisiPoso")]
    public decimal? EkxorisiPoso { get; set; }

    /// <summary>
    /// Held as a plain ID; no Ypalilos navigation is declared on Xep.
    /// </summary>
    [Column("YpalilosID")]
    public int? YpalilosID { get; set; }

    [Column("DiavgeiaID")]
    public Guid? DiavgeiaID { get; set; }

    [Column("DiavgeiaStatus")]
    public int? DiavgeiaStatus { get; set; }

    [Column("DiavgeiaADA")]
    public string DiavgeiaADA { get; set; }

    [Column("DiavgeiaStatusMsg")]
    public string DiavgeiaStatusMsg { get; set; }

    [Column("DiavgeiaDate")]
    public DateTime? DiavgeiaDate { get; set; }

    [Column("DiavgeiaAAProtokollou")]
    public int? DiavgeiaAAProtokollou { get; set; }

    [Column("DiavgeiaProtokolloDate")]
    public DateTime? DiavgeiaProtokolloDate { get; set; }

    [Column("DiavgeiaVersion")]
    public string DiavgeiaVersion { get; set; }

    [Column("DiavgeiaTestMode")]
    public bool? DiavgeiaTestMode { get; set; }

    [ForeignKey("KatastashID")]
    public KatastasiXep Katastash { get; set; }
    
    /// <summary>
    /// The type name is fully qualified to pick the Tmima in FenraRo.Finance.Core.Models.
    /// </summary>
    [ForeignKey("TmimaId")]
    public FenraRo.Finance.Core.Models.Tmima Tmima { get; set; }
    
    [ForeignKey("SynalasomenosId")]
    public Synalasomenos Synalasomenos { get; set; }
    
    [ForeignKey("SeiraId")]
    public SeiraXep Seira { get; set; }
    
    /// <summary>
    /// No InverseProperty here; EF Core pairs this list with MerosParastatikou.Xep by convention,
    /// since that is the only Xep navigation on MerosParastatikou, keyed by XepId.
    /// </summary>
    public IList<MerosParastatikou> Eggrafes { get; set; } = new List<MerosParastatikou>();
}

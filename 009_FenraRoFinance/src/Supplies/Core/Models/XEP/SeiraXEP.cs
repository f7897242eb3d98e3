/*
 * Lookup of a Seira with flags and optional IDs, referenced from Xep.SeiraId. Every Column
 * attribute repeats its property name except einaiXeirografh, and the four bool flags are
 * non-nullable, so each row stores a definite value.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models.XEP;

[Table("SeiraXEP")]
public class SeiraXep
{
    [Key]
    [Column("SeiraID")]
    public int SeiraID { get; set; }
    
    [Column("Seira")]
    public string Seira { get; set; }
    
    [Column("einaiXeirografh")]
    public bool EinaiXeirografh { get; set; }
    
    [Column("XrhsimopoieitaiApoKrathseis")]
    public bool XrhsimopoieitaiApoKrathseis { get; set; }
    
    [Column("Epitropos")]
    public bool Epitropos { get; set; }

    [Column("SenarioEktyposisID")]
    public int? SenarioEktyposisID { get; set; }
    
    [Column("XrhsimopoieitaiGiaParagrafiParastatikon")]
    public bool XrhsimopoieitaiGiaParagrafiParastatikon { get; set; }
    
    [Column("DiavgeiaEggrafoID")]
    public int? DiavgeiaEggrafoID { get; set; }
}

/*
 * Entity for the SeiraApodeixhsExodon table, keyed by its SeiraID column. Its three bool flags are
 * non-nullable, so every row must store true or false for each.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models.Apodeixeis;

[Table("SeiraApodeixhsExodon")]
public class SeiraApodeixhsExodon
{

    [Key]
    [Column("SeiraID")]
    public int Id { get; set; }

    [Column("Perigrafh")]
    public string? Perigrafi { get; set; }
    public bool einaiXeirografh { get; set; }

    public bool XrhsimopoieitaiApoKrathseis { get; set; }

    public bool XrhsimopoieitaiGiaParagrafiParastatikon { get; set; }
}

/*
 * Maps the SeiraGramateiouEispraksis table. Id reads column SeiraID and Perigrafi reads
 * SeiraPerigrafi, so the properties can be renamed without touching the columns.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Finance.Revenue.Core.Models
{
    [Table("SeiraGramateiouEispraksis")]
    public class SeiraGramatiou
    {
        [Column("SeiraID")]
        [Key]
        public int Id { get; set; }
        [Column("SeiraPerigrafi")]
        public string Perigrafi { get; set; }
        public bool? EinaiXeirografh { get; set; }
        public bool XrhsimopoieitaiApoKrathseis { get; set; }
    }
}

/*
 * Maps the KathgoriaForou table, spelled unlike the class, to an ID key and an optional
 * description.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models.Proionta;

[Table("KathgoriaForou")]
public class KatigoriaForou
{
    [Column("ID")]
    [Key]
    public int Id { get; set; }
    public string? Perigrafi { get; set; }
}

/*
 * Entity for the DOY table keyed on DoyID; Perigrafi and Version map to the prefixed columns
 * DoyPerigrafi and DoyVersion, the rest match their names.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Core.Models;

[Table("DOY")]
public class Doy
{
    [Key]
    [Column("DoyID")]
    public int Id { set; get; }

    [Column("DoyPerigrafi")]
    public string Perigrafi { set; get; }
    public string Kodikos { set; get; }
    public string Tilefono { set; get; }
    public string Fax { set; get; }
    public string Diefthinsi { set; get; }
    [Column("DoyVersion")]
    public string Version { set; get; }
}

/*
 * Entity for KathgoriesEidon; PaterasID and Epipedo are nullable ints, so a row may have no value
 * for either.
 */
using System.ComponentModel.DataAnnotations.Schema;

using System.ComponentModel.DataAnnotations;

namespace FenraRo.Finance.Core.Models;

[Table("KathgoriesEidon")]
public class KathgoriaEidous
{
    [Column("KathgoriaID")]
    [Key]
    public int Id { set; get; }
    public int? PaterasID { set; get; }
    public int? Epipedo { set; get; }
    public string Perigrafh { set; get; }
    public string Kodikos { set; get; }
}

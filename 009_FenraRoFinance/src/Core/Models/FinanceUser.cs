/*
 * Entity for the Xristes table implementing IFinanceUser; Username reads the Xristis column.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Finance.Core.Models;

[Table("Xristes")]
public class FinanceUser : IFinanceUser
{
    [Key]
    [Column("ID")]
    public int Id { set; get; }

    public string Onoma { set; get; }

    public string Eponymo { set; get; }

    [Column("Xristis")]
    public string Username { set; get; }

    [Column("YpallilosID")]
    public int? YpalilosId { set; get; }

    [Column("isAnenergos")]
    public bool? IsAnenergos { set; get; }

    /// <summary>
    /// Names the property YpalilosId, not its column YpallilosID, so renaming that property means
    /// updating this string.
    /// </summary>
    [ForeignKey("YpalilosId")]
    public Ypalilos Ypalilos { set; get; }
    public string AuthUserName { get; set; }
    public string Email { get; set; }
    public string Scope { get; set; }
}

/*
 * Entity for the XarakthrismosEidous table. Other properties map to same-named columns, and every
 * flag is a nullable bool, so null stays distinct from false.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Supplies.Core.Models.Proionta;

[Table("XarakthrismosEidous")]
public class XarakthrismosEidous
{
    /// <summary>
    /// Without [Key], EF Core still makes this the key because the property is named Id.
    /// </summary>
    [Column("XarakthrismosEidousID")]
    public int Id { get; set; }
    public string? Perigrafh { get; set; }
    public bool? reserved { get; set; }
    public string? Prefix { get; set; }
    public int? XaraktirismosForouID { get; set; }
    public bool? isEikoniko { get; set; }
    public bool? isEsoda { get; set; }
    public bool? isExoda { get; set; }
    public int? KatigoriaVivliouExodonID { get; set; }
    public int? KatigoriaVivliouEsodonID { get; set; }
}

/*
 * Entity for the CPV table; each Column attribute repeats the column name, so renaming a property
 * leaves the schema mapping unchanged while the attribute stays.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Core.Models;

[Table("CPV")]
public class Cpv
{

    [Key]
    [Column("Id")]
    public int Id { get; set; }

    [Column("Code")]
    public string Code { get; set; }

    [Column("EL")]
    public string EL { get; set; }

    [Column("CategoryId")]
    public int? CategoryId { get; set; }

    [Column("isUserDefined")]
    public bool? IsUserDefined { get; set; }
}

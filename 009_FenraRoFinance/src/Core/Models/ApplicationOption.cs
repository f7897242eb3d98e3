/*
 * Entity for a row of the ApplicationOptions table: a named property whose value sits in a SQL
 * Server sql_variant column, tied to EtosID.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Core.Models;

[Table("ApplicationOptions")]
public class ApplicationOption
{
    [Key]
    [Column("ID")]
    public int Id { set; get; }
    public string PropertyName { set; get; }
    [Column("PropertyValue", TypeName = "sql_variant")]
    public Object PropertyValue { set; get; }
    [Column("EtosID")]
    public int EtosId { set; get; }
}

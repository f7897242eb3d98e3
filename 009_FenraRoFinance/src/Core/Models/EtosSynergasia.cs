/*
 * Entity for EtosSynergasia implementing IFinanceEtos; Etos is text and both dates are nullable.
 */
using System.ComponentModel.DataAnnotations.Schema;

using System.ComponentModel.DataAnnotations;

namespace FenraRo.Finance.Core.Models;

[Table("EtosSynergasia")]
public class EtosSynergasia : IFinanceEtos
{
    [Column("ID")]
    [Key]
    public int Id { get; set; }

    [Column("Etos")]
    public string Etos { get; set; }
    /// <summary>
    /// The property is spelled Hmerominia while the column is Hmeromhnia; the Column attribute
    /// bridges them.
    /// </summary>
    [Column("HmeromhniaOristikDimosiasLogistikis")]
    public DateTime? HmerominiaOristikDimosiasLogistikis { get; set; }
    [Column("HmeromhniaOristikGenLog")]
    public DateTime? HmeromhniaOristikGenLog { get; set; }
}

/*
 * Entity over DhmotikoDiamerismaSyn exposing an int Id and Onomastikh through IEntity<int>.
 */
using FenraRo.Core.Domain;

using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Core.Models;

[Table("DhmotikoDiamerismaSyn")]
public class DimotikoDiamerisma : IEntity, IEntity<int>
{
    [Column("DhmotikoDiamerismaID")]
    public int Id { set; get; }
    public string Onomastikh { get; set; }

    /// <summary>
    /// Returns true for every instance, whatever its Id.
    /// </summary>
    public bool IsTransient()
    {
        return true;
    }
}

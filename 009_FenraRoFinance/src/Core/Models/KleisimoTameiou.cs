/*
 * Entity keyed by GrammatioId, with an optional TriplotipoId and several text fields; it carries
 * no Table attribute.
 */
using FenraRo.Core.Domain;

using System.ComponentModel.DataAnnotations.Schema;

using System.ComponentModel.DataAnnotations;

namespace FenraRo.Finance.Core.Models;


public class KleisimoTameiou : IEntity<long>
{
    [Column("GrammatioID")]
    [Key]
    public long GrammatioId { get; set; }
    public string StoixeiaGrammatiou { get; set; }
    [Column("TriplotipoID")]
    public long? TriplotipoId { get; set; }
    public string StoixeiaTriplotipou { set; get; }
    public string HmeromhniaEkdoshs { get; set; }
    public string AAApodeiksisApoEos { get; set; }
    public string HmerominiaApodeiksisApoEos { get; set; }
    /// <summary>
    /// Explicit IEntity&lt;long&gt; implementation, so code seeing the interface reads and writes
    /// GrammatioId as Id.
    /// </summary>
    long IEntity<long>.Id { get => GrammatioId; set => GrammatioId = value; }

    public bool IsTransient()
    {
        return true;
    }
}

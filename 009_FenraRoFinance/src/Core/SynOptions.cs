using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Core
{
    /// <summary>
    /// Abstract base adding a read-only CacheTag, null unless overridden, and a settable UserId,
    /// both marked NotMapped to keep them out of database mapping.
    /// </summary>
    public abstract class SynOptions
    {
        [NotMapped]
        public virtual string? CacheTag { get; }
        [NotMapped]
        public virtual int? UserId { get; set; }

    }
}

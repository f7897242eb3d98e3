using System;

namespace FenraRo.Core.Domain.Auditing
{
    /// <summary>
    /// Nullable because a never-modified entity has no modification time.
    /// </summary>
    public interface IHasModificationTime
    {
        /// <summary>
        /// Last modification time of this entity.
        /// </summary>
        DateTime? LastModificationTime { get; set; }
    }
}

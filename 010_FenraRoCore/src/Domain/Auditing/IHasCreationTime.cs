using System;

namespace FenraRo.Core.Domain.Auditing
{
    /// <summary>
    /// Not nullable: an unset value is DateTime.MinValue.
    /// </summary>
    public interface IHasCreationTime
    {
        /// <summary>
        /// Creation time of this entity.
        /// </summary>
        DateTime CreationTime { get; set; }
    }
}

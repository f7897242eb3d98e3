using System;

namespace FenraRo.Core.Domain.Auditing
{
    /// <summary>
    /// Indicates if the Entity Deleted
    /// Implements the <see cref="ISoftDelete"/> interface to indicate if the Entity Deleted and implements the 
    /// <see cref="IHasDeletionTime"/> interface to indicate the deletion time of the Entity
    /// </summary>
    public interface IHasDeletionTime : ISoftDelete
    {
        /// <summary>
        /// When this entity was deleted. This is nullable since not all entities may be deleted. Should check
        /// <see cref="ISoftDelete.IsDeleted"/> before accessing this value.
        /// </summary>
        DateTime? DeletionTime { get; set; }
    }
}

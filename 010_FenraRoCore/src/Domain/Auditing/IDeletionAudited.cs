namespace FenraRo.Core.Domain.Auditing
{
    /// <summary>
    /// Implements <see cref="IHasDeletionTime"/> to indicate if the Entity Deleted
    /// </summary>
    public interface IDeletionAudited : IHasDeletionTime
    {
        /// <summary>
        /// Which user deleted this entity.
        /// </summary>
        string DeleterUserId { get; set; }
    }

    /// <summary>
    /// Extends <see cref="IDeletionAudited"/> with a reference to the deleter user.
    /// </summary>
    public interface IDeletionAudited<TUser> : IDeletionAudited
        where TUser : IEntity<long>
    {
        /// <summary>
        /// Reference to the deleter user of this entity.
        /// </summary>
        TUser DeleterUser { get; set; }
    }
}

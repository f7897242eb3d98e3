namespace FenraRo.Core.Domain.Auditing
{
    /// <summary>
    /// Implements the <see cref="IHasCreationTime"/> interface to indicate the creation time of the Entity
    /// </summary>
    public interface ICreationAudited : IHasCreationTime
    {
        /// <summary>
        /// CreatorUserId of this entity.
        /// </summary>
        string CreatorUserId { get; set; }
    }

    /// <summary>
    /// Extends <see cref="ICreationAudited"/> with a reference to the creator user.
    /// </summary>
    public interface ICreationAudited<TUser> : ICreationAudited
        where TUser : IEntity<long>
    {
        /// <summary>
        /// Reference to the creator user of this entity.
        /// </summary>
        TUser CreatorUser { get; set; }
    }
}

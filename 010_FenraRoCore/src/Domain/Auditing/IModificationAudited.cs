namespace FenraRo.Core.Domain.Auditing
{
    /// <summary>
    /// Implements the <see cref="IHasModificationTime"/> interface 
    /// </summary>
    public interface IModificationAudited : IHasModificationTime
    {
        /// <summary>
        /// Last modifier user of this entity.
        /// </summary>
        string LastModifierUserId { get; set; }
    }

    /// <summary>
    /// Extends <see cref="IModificationAudited"/> with a reference to the last modifier user.
    /// </summary>
    public interface IModificationAudited<TUser> : IModificationAudited
        where TUser : IEntity<long>
    {
        /// <summary>
        /// Reference to the last modifier user of this entity.
        /// </summary>
        TUser LastModifierUser { get; set; }
    }
}

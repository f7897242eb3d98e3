namespace FenraRo.Core.Domain
{
    /// <summary>
    /// Rows are flagged rather than removed, so queries must filter on IsDeleted.
    /// </summary>
    public interface ISoftDelete
    {
        /// <summary>
        /// Used to mark an Entity as 'Deleted'.
        /// </summary>
        bool IsDeleted { get; set; }
    }
}

namespace FenraRo.Core.Domain
{
    /// <summary>
    /// Inactive items stay stored but are treated as not in use.
    /// </summary>
    public interface IPassivable
    {
        /// <summary>
        /// Used to indicate that this item is using or not
        /// </summary>
        bool IsActive { get; set; }
    }
}

namespace FenraRo.Core.Domain
{
    /// <summary>
    /// Non-nullable, so an unset value is zero rather than null.
    /// </summary>
    public interface IMustHaveTenant
    {
        /// <summary>
        /// TenantId of this entity.
        /// </summary>
        public int TenantId { get; set; }
    }

}

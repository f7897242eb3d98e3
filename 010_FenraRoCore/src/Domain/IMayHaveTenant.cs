namespace FenraRo.Core.Domain
{
    /// <summary>
    /// Null tenant marks an entity shared across tenants, unlike IMustHaveTenant.
    /// </summary>
    public interface IMayHaveTenant
    {
        /// <summary>
        /// TenantId of this entity.
        /// </summary>
        public int? TenantId { get; set; }
    }

}

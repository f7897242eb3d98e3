namespace FenraRo.Core.Domain
{
    /// <summary>
    /// Base of the records keyed by an Id of any primary key type.
    /// </summary>
    public abstract class Entity<TPrimaryKey>
    {
        public TPrimaryKey Id { get; set; }
    }
}

namespace FenraRo.Core.Domain.Auditing
{
    /// <summary>
    /// Combines <see cref="ICreationAudited"/> and <see cref="IModificationAudited"/>.
    /// </summary>
    public interface IAudited : ICreationAudited, IModificationAudited
    {
    }
}

namespace FenraRo.Core.Domain
{
    /// <summary>
    /// Entity keyed by an int.
    /// </summary>
    public interface IEntity : IEntity<int>
    {
    }
}

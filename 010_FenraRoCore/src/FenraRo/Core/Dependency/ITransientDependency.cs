namespace FenraRo.Core.Dependency
{
    /// <summary>
    /// Marks a service that is registered with a transient lifetime: each resolution gets a new instance.
    /// </summary>
    public interface ITransientDependency
    {
    }
}

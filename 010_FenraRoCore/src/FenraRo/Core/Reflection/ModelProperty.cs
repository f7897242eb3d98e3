namespace FenraRo.Core.Reflection
{
    /// <summary>
    /// Describes one property of a model, as the filter and sort helpers of a repository receive it.
    /// </summary>
    public class ModelProperty
    {
    }
}

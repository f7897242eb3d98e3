namespace FenraRo.Core.Models
{
    /// <summary>
    /// Base marker of the data transfer objects.
    /// </summary>
    public interface IDto
    {
    }

    /// <summary>
    /// A detail view's DTO, keyed by its Id.
    /// </summary>
    public interface IDetailDto<TPrimaryKey> : IDto
    {
        TPrimaryKey Id { get; set; }
    }
}

/*
 * Data carrier for one tag definition with optional text fields.
 */
namespace FenraRo.Finance.Core.Abstractions.Tags;

public class TagDefinitionDto
{
    public int Id { get; set; }

    public string? Description { get; set; }

    public string? ObjectName { get; set; }

    public string? Name { get; set; }
}

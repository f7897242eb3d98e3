/*
 * Describes one configuration setting: its id, description, text value, value type and group, plus
 * ordering and an encryption flag.
 */
using FenraRo.Auth.Core.Model.Enums;

namespace FenraRo.Auth.Core.Model.Dtos;

public class ConfigurationOptionDto
{
    public string Id { get; set; }

    public string Description { get; set; }

    public string Value { get; set; }

    public string ExtraInfo { get; set; }

    public bool IsEncryted { get; set; }

    public MetaTypeEnum ValueType { get; set; }

    /// <summary>
    /// Holds the id of the owning ConfigurationGroupDto.
    /// </summary>
    public string ConfigurationGroupId { get; set; }

    /// <summary>
    /// Integer field kept beside the text Value; nothing here links the two.
    /// </summary>
    public int IntValue { get; set; }
    /// <summary>
    /// Defaults to 999, the same as the group ordering, so options with no order set sort last.
    /// </summary>
    public int Ordering { get; set; } = 999;
}

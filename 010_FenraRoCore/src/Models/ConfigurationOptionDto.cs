/*
 * Describes one configuration option: its text Value with an int form, display ordering and types,
 * optional selectable items and free-form tags.
 */
using System.Collections.Generic;
using FenraRo.Core.Models.Enums;

namespace FenraRo.Core.Models;

public class ConfigurationOptionDto
{
    public string Id { get; set; }

    public string ConfigurationGroupId { get; set; }

    public string Description { get; set; }

    public string Value { get; set; }
    
    public int IntValue { get; set; }

    public string ValueOptions { get; set; }

    public string Comment { get; set; }

    /// <summary>
    /// Defaults to 999, like the group's Ordering, when not set.
    /// </summary>
    public int Ordering { get; set; } = 999;

    public string ConfigurationOptionId { get; set; }

    public string ExtraInfo { get; set; }

    public bool IsEncryted { get; set; }

    public MetaTypeEnum ValueType { get; set; }

    public bool Hidden { get; set; }

    public MetaTypeEnum ConfigurationType { get; set; }
    public List<ComboboxItemDto> SelectListItems { get; set; }
    public Dictionary<string, string> Tags { get; set; }
    /// <summary>
    /// Only Tags is created here; SelectListItems stays null until assigned.
    /// </summary>
    public ConfigurationOptionDto()
    {
        Tags = new Dictionary<string, string>();
    }
}

/*
 * Defines items for drop-down lists: a generic value with display text, a string-valued shortcut,
 * and two looser shapes for new and edited items. Only the generic item and its string subclass
 * start with an empty Metadata dictionary; the other two leave Metadata null until it is assigned.
 */
using System.Collections.Generic;

namespace FenraRo.Core.Models;

public class ComboboxItemDto<T> : IDto
{
    public T Value { get; set; }

    public string DisplayText { get; set; }
    /// <summary>
    /// Starts empty so callers can add entries without a null check.
    /// </summary>
    public Dictionary<string, string> Metadata { get; set; } = new Dictionary<string, string>();
    public bool IsSelected { get; set; }

    public ComboboxItemDto()
    {
    }

    public ComboboxItemDto(T value, string displayText)
    {
        Value = value;
        DisplayText = displayText;
    }
}

public class ComboboxItemDto : ComboboxItemDto<string>
{
    public ComboboxItemDto()
    {

    }
    public ComboboxItemDto(string value, string displayText) : base(value, displayText)
    {

    }
}



public class ComboboxItemNewDto
{
    public int? Value { get; set; }

    public string DisplayText { get; set; }
    public string TrimmedDisplayText { get; set; }
    public string Entity { get; set; }
    public bool? IsSelected { get; set; }
    public Dictionary<string, string> Metadata { get; set; }
}




public class ComboboxItemEditDto
{
    public string Value { get; set; }

    public string DisplayText { get; set; }
    public string TrimmedDisplayText { get; set; }
    public string Entity { get; set; }
    public Dictionary<string, string> Metadata { get; set; }
}

using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace FenraRo.Core.Extensions;

public static class EnumExtensions
{
    /// <summary>
    /// The Display name of the value, else its Description; empty when it has neither.
    /// </summary>
    public static string ToDescription(this Enum value)
    {
        if (value == null)
            return string.Empty;

        var field = value.GetType().GetField(value.ToString());
        if (field == null)
            return string.Empty;

        return field.GetCustomAttribute<DisplayAttribute>()?.Name
               ?? field.GetCustomAttribute<DescriptionAttribute>()?.Description
               ?? string.Empty;
    }
}

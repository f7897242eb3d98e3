/*
 * Turns an enum value into the Name of its DisplayAttribute by reflection, and returns an empty
 * string when the value is null, has no matching field or has no attribute.
 */
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace FenraRo.Auth.Core.Extensions;

public static class EnumExtensions
{
    public static string ToDescription(this Enum e)
    {
        if (e == null)
        {
            return "";
        }

        var type = e.GetType();
        // The field is looked up by the value's name, so no field is found for an undefined number
        // or for a combined flags value such as Email | Sms, whose name is "Email, Sms".
        var info = type.GetRuntimeField(e.ToString());
        if (info == null)
            return string.Empty;

        var attrs = (DisplayAttribute[])info.GetCustomAttributes(typeof(DisplayAttribute), false);
        if (attrs.Length == 0)
            return string.Empty;

        // Only the first attribute counts, and a Display attribute without a Name gives null.
        return attrs[0].Name;
    }
}

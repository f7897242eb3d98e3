using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace FenraRo.Core.Extensions;

public static class EnumExtensions
{
    /// <summary>
    /// Text for the UI: the Display name of the value, else its Description, else its name.
    /// A value with no single matching field (a combination of flags) gives its name.
    /// </summary>
    public static string ToDescription(this Enum e)
    {
        if (e == null)
        {
            return "";
        }

        var info = e.GetType().GetRuntimeField(e.ToString());
        return info?.GetCustomAttribute<DisplayAttribute>(false)?.Name
            ?? info?.GetCustomAttribute<DescriptionAttribute>(false)?.Description
            ?? e.ToString();
    }

    /// <summary>
    /// Every member of the enum as its number and its description, in the order of the values.
    /// </summary>
    public static IEnumerable<KeyValuePair<int, string>> EnumToListWithIntKey<T>() where T : Enum =>
        Enum.GetValues(typeof(T)).Cast<Enum>()
            .Select(e => new KeyValuePair<int, string>(Convert.ToInt32(e), e.ToDescription()))
            .ToList();
}

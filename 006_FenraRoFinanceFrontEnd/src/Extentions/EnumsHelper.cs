/*
 * Turns enum types into lists of key and text pairs for lookups and combo boxes, taking each
 * member's text from the ToDescription extension. The four list builders share one pipeline:
 * Enum.GetValues, pair each value with its description, then key it either by GetHashCode or by
 * the member name. For an int-backed enum, GetHashCode is the numeric value itself.
 * EnumToComboList sorts the numeric list by text into a ComboboxListsDto, while GetDisplayName
 * reads a DisplayAttribute instead.
 */
namespace FenraRo.Finance.FrontEnd.Extentions;

using System.ComponentModel.DataAnnotations;
using System.Reflection;
using FenraRo.Core.Extensions;
using FenraRo.Core.Models;

public static class EnumsHelper
{
    /// <summary>
    /// Enum.GetValues throws ArgumentException when enumType is not an enum type, so only enum
    /// types may be passed.
    /// </summary>
    public static IEnumerable<KeyValuePair<int, string>> AllEnumValuesToList(Type enumType)
    {
        return Enum.GetValues(enumType)
            .Cast<Enum>()
            .Select(itm => new
            {
                itm,
                desc = itm.ToDescription()
            }).Select(c => new
            {
                c,
                id = c.itm.GetHashCode()
            })
            .Select(c => new KeyValuePair<int, string>(c.id, c.c.desc))
            .ToList();
    }

    /// <summary>
    /// Only the type of enumValue is used and the value itself is ignored, so any member of an enum
    /// yields that enum's full list.
    /// </summary>
    public static IEnumerable<KeyValuePair<int, string>> AllEnumValuesToList(this Enum enumValue)
    {
        return Enum.GetValues(enumValue.GetType()).Cast<Enum>()
            .Select(itm => new
            {
                itm,
                desc = itm.ToDescription()
            }).Select(c => new
            {
                c,
                id = c.itm.GetHashCode()
            })
            .Select(c => new KeyValuePair<int, string>(c.id, c.c.desc))
            .ToList();
    }

    public static IEnumerable<KeyValuePair<int, string>> EnumToList<T>()
    {
        return Enum.GetValues(typeof(T)).Cast<T>()
            .Select(itm => new
            {
                itm,
                desc = (itm as Enum).ToDescription()
            }).Select(c => new
            {
                c, 
                id = c.itm.GetHashCode()
            })
            .Select(c => new KeyValuePair<int, string>(c.id, c.c.desc))
            .ToList();
    }

    /// <summary>
    /// Keys are member names rather than numbers, e.g. a member Active gives the pair ("Active",
    /// its description).
    /// </summary>
    public static IEnumerable<KeyValuePair<string, string>> EnumKeysToList<T>()
    {
        return Enum.GetValues(typeof(T)).Cast<T>()
            .Select(itm => new
            {
                itm,
                desc = (itm as Enum).ToDescription()
            }).Select(c => new
            {
                c,
                id = c.itm.ToString() 
            })
            .Select(c => new KeyValuePair<string, string>(c.id, c.c.desc))
            .ToList();
    }

    public static ComboboxListsDto EnumToComboList<T>(string listName)
    {
        // Sorts by description text, not by value, and turns the numeric key into a string, e.g.
        // (2, "Beta") and (1, "Alpha") become "1"/Alpha then "2"/Beta.
        List<ComboboxItemDto> retList = EnumToList<T>()
            .OrderBy(x => x.Value)
            .Select(x => new ComboboxItemDto(x.Key.ToString(), x.Value)).ToList();
        return new ComboboxListsDto { ListName = listName, List = retList };
    }

    public static string GetDisplayName(this Enum enumValue)
    {
        // Returns null when the member carries no DisplayAttribute, and ToDescription plays no
        // part here.
        return enumValue.GetType()?
            .GetMember(enumValue.ToString())?
            .First()?
            .GetCustomAttribute<DisplayAttribute>()?
            .Name;
    }
}

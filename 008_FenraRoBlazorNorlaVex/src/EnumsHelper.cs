/*
 * Turns enum types into UI-ready lists of numeric or name keys paired with text taken from each
 * member's DescriptionAttribute, DisplayAttribute or the ToDescription extension, and provides
 * bitwise flag tests and edits on int-backed enum values. Most list builders walk Enum.GetValues
 * and look up each member's attributes by reflection through GetMember on its name. The ordered
 * and "WithEmpty" variants reuse GetDescriptions and GetDisplayNames, adding a sort by numeric key
 * and a leading empty entry from Pair.CreateEmpty. No state is shared between calls.
 */
using FenraRo.Core.Extensions;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;
using FenraRo.Core.Models;

namespace FenraRo.Blazor.NorlaVex
{
    public static class EnumsHelper
    {
        /// <summary>
        /// The key comes from the enum value's GetHashCode, which for an int-based enum equals its
        /// numeric value; the text comes from the ToDescription extension.
        /// </summary>
        public static IEnumerable<KeyValuePair<int, string>> AllEnumValuesToList(Type enumType) =>
            Enum.GetValues(enumType).Cast<Enum>()
                .Select(itm => new {itm, desc = itm.ToDescription()})
                .Select(c => new {c, id = c.itm.GetHashCode()})
                .Select(c => new KeyValuePair<int, string>(c.id, c.c.desc)).ToList();
        
        /// <summary>
        /// Works like the Type overload, but takes the type from a sample value; only the value's
        /// type matters, not which member is passed.
        /// </summary>
        public static IEnumerable<KeyValuePair<int, string>> AllEnumValuesToList(this Enum enumValue) =>
            Enum.GetValues(enumValue.GetType()).Cast<Enum>()
                .Select(itm => new {itm, desc = itm.ToDescription()})
                .Select(c => new {c, id = c.itm.GetHashCode()})
                .Select(c => new KeyValuePair<int, string>(c.id, c.c.desc)).ToList();

        public static IEnumerable<KeyValuePair<int, string>> EnumToList<T>() =>
            Enum.GetValues(typeof(T)).Cast<T>()
                .Select(itm => new {itm, desc = (itm as Enum).ToDescription()})
                .Select(c => new {c, id = c.itm.GetHashCode()})
                .Select(c => new KeyValuePair<int, string>(c.id, c.c.desc)).ToList();

        /// <summary>
        /// Keys are member names rather than numbers, e.g. a member Active with value 3 gives
        /// ("Active", its ToDescription text).
        /// </summary>
        public static IEnumerable<KeyValuePair<string, string>> EnumKeysToList<T>() =>
            Enum.GetValues(typeof(T)).Cast<T>()
                .Select(itm => new { itm, desc = (itm as Enum).ToDescription() })
                .Select(c => new { c, id = c.itm.ToString() })
                .Select(c => new KeyValuePair<string, string>(c.id, c.c.desc)).ToList();

        public static IEnumerable<KeyValuePair<string, string>> EnumToListNoDescription<T>() =>
            Enum.GetValues(typeof(T)).Cast<T>()
                .Select(itm => new { itm, desc = (itm as Enum).ToDescription() })
                .Select(c => new { c, id = (c.itm as Enum).ToString() })
                .Select(c => new KeyValuePair<string, string>(c.id, c.c.desc)).ToList();

        /// <summary>
        /// GetMember looks up the name that ToString returns, so First throws when no member has
        /// that name, such as for an undefined number or a combined flags value like "A, B"; a
        /// member without DisplayAttribute gives null.
        /// </summary>
        public static string GetDisplayName(this Enum enumValue)
        {
            return enumValue.GetType()?
                       .GetMember(enumValue.ToString())?.First()?
                       .GetCustomAttribute<DisplayAttribute>()?
                       .Name;
        }

        /// <summary>
        /// Keys come from Convert.ToInt32, so two members sharing one numeric value would make
        /// ToDictionary throw on the duplicate key.
        /// </summary>
        public static Dictionary<int, string> GetNames<T>()
            where T : struct, IConvertible =>
            ((T[]) Enum.GetValues(typeof(T))).ToDictionary(x => Convert.ToInt32(x), x => x.ToString());

        /// <summary>
        /// Description For UI only Ordered By Value by default 
        /// </summary>
        public static List<Pair<int, string>> GetDescriptionsList<T>()
            where T : struct, IConvertible => GetDescriptions<T>()
            .OrderBy(x=>x.Key)
            .Select(x => new Pair<int, string>(x.Key, x.Value)).ToList();

        /// <summary>
        /// Description For UI only
        /// </summary>
        public static Dictionary<T, string> GetDescriptionsEnum<T>()
            where T : struct, IConvertible
        {
            var dictionary = new Dictionary<T, string>();

            foreach (var value in Enum.GetValues(typeof(T)))
            {
                var dd = (T) value;
                // Duplicates come from Enum.GetValues return a duplicate key; Add would then
                // throw.
                var arg = GetDescription<T>((T) value);
                dictionary.Add(dd, arg);
            }

            return dictionary;
        }
        
        public static string GetDescription<T>(T value)
        {
            // Null gives " - ", a member without DescriptionAttribute gives null, and a failed
            // lookup gives "" after a console message naming the type and value.
            if (value== null)
                return " - ";
            try
            {
                // GetMember on a name that matches no member returns an empty array, so [0] throws
                // and the catch below handles it.
                return typeof(T).GetMember(value.ToString())[0].GetCustomAttributes(typeof(DescriptionAttribute), false)
                    .FirstOrDefault() is DescriptionAttribute descriptionAttribute
                    ? descriptionAttribute.Description
                    : null;
            }
            catch (Exception)
            {
                Console.WriteLine($"Σφάλμα 1 με το τύπο {typeof(T)} τη τιμή {value}");
                return "";
            }
            
        }

        public static List<Pair<int, string>> GetDescriptionsListWithEmpty<T>()
            where T : struct, IConvertible
        {
            var result = GetDescriptionsList<T>();
            // The empty pair is inserted after sorting, so it stays first whatever its key is.
            result.Insert(0, Pair<int, string>.CreateEmpty());
            return result;
        }

        /// <summary>
        /// Description For UI only
        /// </summary>
        public static Dictionary<int, string> GetDescriptions<T>()
            where T : struct, IConvertible
        {
            var dictionary = new Dictionary<int, string>();
            
            foreach (var value in Enum.GetValues(typeof(T)))
            {
                var attribute = typeof(T).GetMember(value.ToString())[0].GetCustomAttributes(typeof(DescriptionAttribute), false)
                    .FirstOrDefault() as DescriptionAttribute;
                // Members without DescriptionAttribute are kept with a null text, so the
                // dictionary has one entry per distinct numeric value.
                dictionary.Add(Convert.ToInt32(value), attribute != null ? attribute.Description : null);
            }

            return dictionary;
        }

        public static List<Pair<int, string>> GetDisplayNamesList<T>()
            where T : struct, IConvertible => GetDisplayNames<T>()
            .OrderBy(x=>x.Key)
            .Select(x => new Pair<int, string>(x.Key, x.Value)).ToList();

        public static List<Pair<int, string>> GetDisplayNamesListWithEmpty<T>()
            where T : struct, IConvertible
        {
            var result = GetDisplayNamesList<T>();
            result.Insert(0, Pair<int, string>.CreateEmpty());
            return result;
        }

        public static Dictionary<int, string> GetDisplayNames<T>()
            where T : struct, IConvertible
        {
            var dictionary = new Dictionary<int, string>();

            foreach (var value in Enum.GetValues(typeof(T)))
            {
                var attribute = typeof(T).GetMember(value.ToString())[0].GetCustomAttributes(typeof(DisplayAttribute), false)
                    .FirstOrDefault() as DisplayAttribute;
                // Same lookup as GetDescriptions but reads DisplayAttribute.Name; a missing
                // attribute leaves a null text.
                dictionary.Add(Convert.ToInt32(value), attribute?.Name);
            }

            return dictionary;
        }

        public static ComboboxListsDto EnumToComboList<T>(string listName)
        {
            // Unlike GetDescriptionsList, items are sorted by their text, and the numeric key
            // becomes a string for ComboboxItemDto.
            return new ComboboxListsDto()
            {
                ListName= listName,
                List = EnumToList<T>()
                    .OrderBy(x=>x.Value)
                    .Select(x=> new ComboboxItemDto(x.Key.ToString(), x.Value))
                    .ToList()
            };
        }
        /// <summary>
        /// True when every bit of value is set in type, e.g. 6 (0110) has 2 (0010) since 6 &amp; 2
        /// = 2; a value of 0 always passes. Unboxing to int only succeeds for int-backed enums or
        /// ints, so any other type returns false instead of throwing.
        /// </summary>
        public static bool Has<T>(this Enum type, T value)
        {
            try
            {
                return (((int) (object) type & (int) (object) value) == (int) (object) value);
            }
            catch
            {
                return false;
            }
        }
        
        /// <summary>
        /// Compares numeric values, so two different enum types with the same number are equal
        /// here; a failed unboxing returns false.
        /// </summary>
        public static bool Is<T>(this Enum type, T value)
        {
            try
            {
                return (int) (object) type == (int) (object) value;
            }
            catch
            {
                return false;
            }
        }
        
        public static T TurnOn<T>(this Enum type, T value)
        {
            try
            {
                // Sets value's bits, e.g. 4 | 1 = 5, then boxes the int and unboxes it as T; a
                // failed cast is rethrown as ArgumentException.
                return (T) (object) ((int) (object) type | (int) (object) value);
            }
            catch (Exception ex)
            {
                throw new ArgumentException(
                    $"Could not append value from enumerated type '{typeof(T).Name}'.",
                    ex);
            }
        }

        public static T TurnOff<T>(this Enum type, T value)
        {
            try
            {
                // Clears value's bits, e.g. 5 & ~1 = 4; clearing a bit that is not set leaves the
                // number unchanged.
                return (T) (object) ((int) (object) type & ~(int) (object) value);
            }
            catch (Exception ex)
            {
                throw new ArgumentException(
                    $"Could not remove value from enumerated type '{typeof(T).Name}'.",
                    ex);
            }
        }
    }
}

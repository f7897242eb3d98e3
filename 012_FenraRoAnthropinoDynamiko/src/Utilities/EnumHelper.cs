/*
 * Reads enum members and their Description attributes into dictionaries and key/value Pair lists
 * for display, and offers integer bit operations on flag enums. The GetDescriptionsList* builders
 * go through GetDescriptions<T> or GetDescriptionsEnum<T>, which call GetDescription once per
 * member. A member without a Description attribute maps to null. The description lookups catch
 * reflection errors, write a console message and return an empty string. The flag helpers cast
 * through object to int, so they need an int-backed enum.
 */
using System.Collections;
using System.ComponentModel;
using System.Reflection;
using System.Text;




namespace FenraRo.AnthropinoDynamiko.Utilities
{
    public static class EnumHelper
    {
        public static Dictionary<int, string> GetNames<T>() where T : struct, IConvertible
        {
            // Keys are the numeric values and values the member names; two members sharing a
            // numeric value make ToDictionary throw on the duplicate key.
            return ((T[])Enum.GetValues(typeof(T))).ToDictionary(x => Convert.ToInt32(x), x => x.ToString());
        }

        public static Dictionary<int, string> GetDescriptions<T>() where T : struct, IConvertible
        {
            Dictionary<int, string> resultDict = new Dictionary<int, string>();

            var values = Enum.GetValues(typeof(T));
            foreach (var val in values)
            {
                string description = GetDescription<T>((T)val);

                // Add throws on a second member with the same numeric value; the extension
                // GetDescriptions instead raises its own message for that case.
                resultDict.Add(Convert.ToInt32(val), description);
            }

            return resultDict;
        }

        public static Dictionary<T, string> GetDescriptionsEnum<T>() where T : struct, IConvertible
        {
            Dictionary<T, string> resultDict = new Dictionary<T, string>();

            var values = Enum.GetValues(typeof(T));
            foreach (var val in values)
            {
                // Keyed by the enum value itself rather than its number, so callers keep the typed
                // value.
                var valT = (T)val;
                string description = GetDescription<T>((T)val);

                resultDict.Add(valT, description);
            }

            return resultDict;
        }

        public static IEnumerable<Pair<int, string>> GetEnumAsPairByType(Type enumType)
        {
            // Works from a runtime Type instead of a type argument. Each description comes from
            // the Enum extension GetDescription, and each key comes from GetHashCode of the boxed
            // member.
            return Enum.GetValues(enumType).Cast<Enum>().Select(itm => new { itm, desc = GetDescription(itm) })
                .Select(c => new { c, id = c.itm.GetHashCode() }).Select(c => new Pair<int, string>(c.id, c.c.desc))
                .ToList();
        }

        public static IEnumerable<T> GetFlagEnumValuesToList<T>(T currentValues) where T : struct
        {
            List<T> enums = new List<T>();
            Array values = Enum.GetValues(typeof(T));
            // The casts through object unbox to int, so T must be int-backed. A member is included
            // when it shares any set bit with currentValues, so a member 3 is listed when only bit
            // 1 is set, and a zero member never is.
            int currentValuesAsInt = (int)(object)currentValues;
            foreach (T t in values)
            {
                int value = (int)(object)t;
                if ((currentValuesAsInt & value) != 0)
                    enums.Add(t);
            }

            return enums;
        }

        public static string GetDescription<T>(T value)
        {
            // A null value gives the " - " placeholder instead of reaching the reflection lookup.
            if (value is null)
                return " - ";

            try
            {
                // Looks up the field named by value.ToString(). A combined flag value prints as
                // "A, B" and matches no member, so the chain yields null, as it does for a member
                // without the attribute.
                return (typeof(T).GetMember(value.ToString())
                    ?.ElementAtOrDefault(0)
                    ?.GetCustomAttributes(typeof(DescriptionAttribute), false)
                    ?.FirstOrDefault() as DescriptionAttribute)
                    ?.Description;
            }
            catch (Exception)
            {
                Console.WriteLine($"Σφάλμα 1 με το τύπο {typeof(T)} τη τιμή {value}");
                return "";
            }
        }

        public static string GetFlagDescription<T>(this T value) where T : Enum
        {
            try
            {
                var sb = new StringBuilder();
                foreach (Enum e in Enum.GetValues(typeof(T)))
                {
                    // HasFlag is true for a zero-valued member whatever value holds, so such a
                    // member is listed unless its description is "Τίποτα".
                    if (value.HasFlag(e))
                    {
                        if (GetDescription(e) != "Τίποτα")
                            sb.AppendLine(GetDescription(e) + ", ");
                    }
                }

                // Each entry was appended as ", " plus a line break. Trim drops the final break so
                // the last comma can be cut. For A and B the result is "A, " then a line break
                // then "B".
                var result = sb.ToString().Trim();
                if (result.EndsWith(","))
                    result = result.Remove(result.Length - 1, 1);

                // A first member with a null or empty description leaves a leading ", ", which is
                // cut here; later empty ones stay.
                if (result.StartsWith(", "))
                    result = result.Remove(0, 2);

                return result;
            }
            catch (Exception)
            {
                Console.WriteLine($"Σφάλμα 1 με το τύπο {typeof(T)} τη τιμή {value}");
                return "";
            }
        }

        public static Dictionary<int, string> GetDescriptions(this Enum value)
        {
            var result = new Dictionary<int, string>();

            // Only the runtime type of value matters here; every member of that enum is described,
            // not just value.
            var enumType = value.GetType();

            foreach (var val in Enum.GetValues(enumType))
            {
                string description = GetDescription((Enum)val);

                // Two members sharing a numeric value fail TryAdd, and the error names the value
                // and the enum.
                if (!result.TryAdd(Convert.ToInt32(val), description))
                {
                    throw new Exception($"Duplicate value {val} in Enum {enumType.Name}");
                }
            }

            return result;
        }

        public static string GetDescription(this Enum value)
        {
            // Returns null for null, where the generic overload returns " - ".
            if (value == null)
                return null;

            // Declared outside the try so the catch can still print the type name.
            var typeName = "";
            try
            {
                var type = value.GetType();
                typeName = type.Name;

                return (type.GetMember(value.ToString())
                    ?.ElementAtOrDefault(0)
                    ?.GetCustomAttributes(typeof(DescriptionAttribute), false)
                    ?.FirstOrDefault() as DescriptionAttribute)
                    ?.Description;
            }
            catch (Exception)
            {
                Console.WriteLine($"Σφάλμα 2 με το τύπο {typeName} τη τιμή {value}");
                return "";
            }
        }

        public static List<Pair<int, string>> GetDescriptionsList<T>() where T : struct, IConvertible
        {
            // Sorted by numeric value, so the list follows the enum's numbers rather than
            // declaration order.
            return GetDescriptions<T>().OrderBy(x => x.Key).Select(x => new Pair<int, string>(x.Key, x.Value)).ToList();
        }

        /// <summary>
        /// Δέχεται ένα enum με τισ επιλογές που θέλουμε να αποκλείσουμε
        /// </summary>
        /// 
        /// <typeparam name="T"></typeparam>
        /// <param name="exludeValues">enum με τισ επιλογές που θέλουμε να αποκλείσουμε</param>
        /// <returns></returns>
        public static List<Pair<int, string>> GetDescriptionsList<T>(List<T> exludeValues) where T : struct, IConvertible
        {

            // Exclusions become ints so they can be matched against the integer dictionary keys.
            var exludeValuesInts = exludeValues.Select(x => (Convert.ToInt32(x))).ToList();

            return GetDescriptions<T>().OrderBy(x => x.Key).Where(x => !exludeValuesInts.Contains(x.Key)).
                Select(x => new Pair<int, string>(x.Key, x.Value)).ToList();
        }

        public static List<Pair<T, string>> GetDescriptionsListEnum<T>() where T : struct, IConvertible
        {
            return GetDescriptionsEnum<T>().OrderBy(x => x.Key).Select(x => new Pair<T, string>(x.Key, x.Value)).ToList();
        }

        /// <summary>
        /// Δέχεται ένα enum με τισ επιλογές που θέλουμε να αποκλείσουμε
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="exludeValues">enum με τισ επιλογές που θέλουμε να αποκλείσουμε</param>
        /// <returns></returns>
        public static List<Pair<T, string>> GetDescriptionsListEnum<T>(List<T> exludeValues) where T : struct, IConvertible
        {

            // Matches exclusions against the enum values directly, with no int conversion.
            return GetDescriptionsEnum<T>().OrderBy(x => x.Key).Where(x => !exludeValues.Contains(x.Key)).
                Select(x => new Pair<T, string>(x.Key, x.Value)).ToList();
        }

        public static List<Pair<T?, string>> GetDescriptionsListEnumNullable<T>() where T : struct, IConvertible
        {
            // Same members as GetDescriptionsListEnum, but the keys are typed T?, so the list can
            // also hold entries with a null key.
            return GetDescriptionsEnum<T>().OrderBy(x => x.Key).Select(x => new Pair<T?, string>(x.Key, x.Value))
                .ToList();
        }

        public static List<Pair<int, string>> GetDescriptionsListWithEmpty<T>() where T : struct, IConvertible
        {
            List<Pair<int, string>> resultList = GetDescriptionsList<T>();

            // For int/string pairs, CreateEmpty gives key -1 with an empty string. The empty
            // choice sits first and compares equal to other empty pairs through Pair.Equals.
            resultList.Insert(0, Pair<int, string>.CreateEmpty());

            return resultList;
        }

        #region Enum Extensions

        /// <summary>
        /// <code>
        /// Determines whether the specified flags has value.
        /// </code>
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="type"></param>
        /// <param name="value"></param>
        /// <returns>
        /// 	<c>true</c> if the specified type has value; otherwise, <c>false</c>.
        /// </returns>
        public static bool Has<T>(this Enum type, T value)
        {
            try
            {
                // True only when every bit of value is set in type. For example, 5 has 4 but not
                // 6. A cast failure on a non-int-backed argument yields false.
                return (((int)(object)type & (int)(object)value) == (int)(object)value);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// <code>
        /// Determines whether the specified value is.
        /// </code>
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="type">The type.</param>
        /// <param name="value">The value.</param>
        /// <returns>
        /// 	<c>true</c> if the specified value is; otherwise, <c>false</c>.
        /// </returns>
        public static bool Is<T>(this Enum type, T value)
        {
            try
            {
                // Compares the two as ints, and returns false rather than throwing when either
                // cannot be unboxed to int.
                return (int)(object)type == (int)(object)value;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// <code>
        /// Adds the specified value.
        /// </code>
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="type">The type.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static T TurnOn<T>(this Enum type, T value)
        {
            try
            {
                // The OR result is unboxed as T, which works when T is int or an int-backed enum.
                // Any failure becomes an ArgumentException naming T.
                return (T)(object)((int)(object)type | (int)(object)value);
            }
            catch (Exception ex)
            {
                throw new ArgumentException(
                    string.Format(
                        "Could not append value from enumerated type '{0}'.",
                        typeof(T).Name
                        ), ex);
            }
        }

        public static T TurnOff<T>(this Enum type, T value)
        {
            try
            {
                // Clears value's bits from type, e.g. 7 with 2 turned off gives 5; errors are
                // wrapped as in TurnOn.
                return (T)(object)((int)(object)type & ~(int)(object)value);
            }
            catch (Exception ex)
            {
                throw new ArgumentException(
                    string.Format(
                        "Could not remove value from enumerated type '{0}'.",
                        typeof(T).Name
                        ), ex);
            }
        }


        #endregion

    }
}

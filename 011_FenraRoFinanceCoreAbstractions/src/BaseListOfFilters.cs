/*
 * Base for filter providers. A subclass must supply GetFilters and may override GetPrintFilters,
 * which otherwise yields a new empty list for any TiposEggrafou. All subclasses share a two-entry
 * boolean lookup list.
 */
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using FenraRo.Finance.Core.Abstractions.Printing;
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions
{
    public abstract class BaseListOfFilters : IListOfFilters
    {
        public abstract IList<FilterCriteriaDto> GetFilters();

        public virtual IList<FilterCriteriaDto> GetPrintFilters(TiposEggrafou tiposEggrafou)
        {
            return new List<FilterCriteriaDto>();
        }

        /// <summary>
        /// Explicit interface member that forwards to the protected helper, leaving isString at its
        /// default.
        /// </summary>
        List<KeyValuePair<object, string>> IListOfFilters.GetBooleanDatamap(bool addKeyValueForNull) => GetBooleanDatamap(addKeyValueForNull);
        protected static List<KeyValuePair<object, string>> GetBooleanDatamap(bool addKeyValueForNull = false, bool isString = true)
        {
            // Keys are the strings "1" and "0", not booleans, whatever isString says.
            List<KeyValuePair<object, string>> list = new()
            {
                new KeyValuePair<object, string>("1", "ΝΑΙ"),
                new KeyValuePair<object, string>("0", "ΟΧΙ")
            };
            // Inserting at index 0 puts the null key first, giving three entries.
            if (addKeyValueForNull)
                list.Insert(0, new KeyValuePair<object, string>(null, "ΟΛΑ"));

            return list;
        }
    }
}

/*
 * Converts between a filter form, whose filters are the public properties of the concrete
 * subclass, and a SubsetRequest of property filters and sorts, in both directions.
 * GetAsSubsetRequest reflects every public instance property and turns list, date, paired
 * RangeApo/RangeEos and plain values into PropertyFilter strings. It also parses the 'Name_ASC' or
 * 'Name_DESC' strings in Sorts into PropertySort entries. MapSubsetRequestToFormDictionary goes
 * the other way: it starts from the form's current property values and overwrites them with values
 * parsed from each filter. It also splits range strings back onto RangeApo/RangeEos properties and
 * expands lists and sorts into indexed 'Name[i]' keys. Filter names are matched to properties
 * after upper-casing their first letter.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using FenraRo.AnthropinoDynamiko.DataModel;

namespace FenraRo.AnthropinoDynamiko.Abstractions
{
    /// <summary>
    /// Subclasses add filters just by declaring public properties. Because reflection starts from
    /// GetType(), the base properties below and Sorts are part of the reflected set too.
    /// </summary>
    public abstract class AbstractFiltersFormRequest
    {
        public int? ReportYear { get; set; }

        public DateTime? ReportDateAndTime { get; set; }

        public DateTime? ReportDate { get; set; }

        public string ReportEchontasYpopsinText { get; set; }

        /// <summary>
        /// Each entry has the form 'PropertyName_DESC' or 'PropertyName_ASC'. The property name
        /// must not contain an underscore, since only the first two pieces of the split are read.
        /// </summary>
        public List<string> Sorts { get; set; }

        protected AbstractFiltersFormRequest()
        {
        }

        /// <summary>
        /// Copies the request's sorts in 'Name_DIR' form. When there are none, Sorts stays null
        /// until GetAsSubsetRequest replaces it with an empty list.
        /// </summary>
        protected AbstractFiltersFormRequest(SubsetRequest subsetRequest)
        {
            if (subsetRequest != null && subsetRequest.Sorts.Any())
            {
                Sorts = MapSubsetRequestSortsToFormRequestSorts(subsetRequest);
            }
        }

        /// <summary>
        /// A null request gives an empty dictionary. When Filters is null the result holds no
        /// property values at all, only indexed sort keys, because the reflected values are loaded
        /// only inside _BuildFiltersDictionary.
        /// </summary>
        public Dictionary<string, object> MapSubsetRequestToFormDictionary(SubsetRequest subsetRequest)
        {
            if (subsetRequest == null)
                return new Dictionary<string, object>();

            var result = new Dictionary<string, object>();

            if (subsetRequest.Filters != null)
            {
                result = _BuildFiltersDictionary(subsetRequest);
            }

            if (subsetRequest.Sorts != null)
            {
                _AddSortsToFormDictionary(subsetRequest, result);
            }

            return result;
        }

        /// <summary>
        /// Maps Query Parameters coming from a url to a subsetRequest. 
        /// </summary>
        /// <returns>The Get As subset request.</returns>
        /// <param name="length">Length, integer that represents the number of items requested.</param>
        /// <param name="filtersToGetFullDateTime">Filters to get full date time with this format "yyyy/MM/dd HH:mm:ss"</param>
        public SubsetRequest GetAsSubsetRequest(int length, params string[] filtersToGetFullDateTime)
        {
            // keep type in dictionary
            var propTypesDict = GetPropertyTypesFromSelf();

            // Length is the only paging value set here. Filters are mapped before sorts, and both
            // helpers write into this same new request.
            var responseSubsetRequest = new SubsetRequest() { Length = length };
            _MapFromValueFiltersToSubsetRequest(filtersToGetFullDateTime, propTypesDict, responseSubsetRequest);
            _MapFromValueSortsToSubsetRequest(responseSubsetRequest);

            return responseSubsetRequest;
        }

        /// <summary>
        /// Also rewrites this.Sorts without nulls, so after this call Sorts is a non-null list.
        /// Example: ['ReportYear_DESC', null, 'ReportDate_ASC'] becomes two PropertySort entries,
        /// descending then ascending.
        /// </summary>
        private void _MapFromValueSortsToSubsetRequest(SubsetRequest subsetRequest)
        {
            // remove null sorts that appear occasionally from mvc core
            Sorts = Sorts?.Where(s => s != null)?.ToList() ?? new List<string>();
            
            // Update subsetRequest with Sorts
            foreach (var sort in Sorts)
            {
                var tuple = sort.Split("_");

                var filterName = tuple[0];
                // Only the exact, case-sensitive 'DESC' sorts descending; 'ASC', 'desc' or any
                // other suffix sorts ascending.
                var isDescending = tuple[1] == "DESC";

                subsetRequest.Sorts.Add(new PropertySort(filterName, isDescending));
            }

            // Pruning of sorts is left to the request and runs once all entries have been added.
            subsetRequest.RemoveInvalidSorts();
        }

        /// <summary>
        /// Key order matters here. 'RangeApoX' sorts before 'RangeEosX' (A before E), so the Apo
        /// half writes the opening '[from,' or '(,' under X before the Eos half reads it and
        /// appends the closing part.
        /// </summary>
        private void _MapFromValueFiltersToSubsetRequest(string[] filtersToGetFullDateTime, Dictionary<string, Type> propTypesDict, SubsetRequest subsetRequest)
        {
            // Update subsetRequest with Filters
            string filterReqName = this.GetType().Name;
            var filtersDict = GetFilterValuesDictionaryFromSelf();
            
            foreach (var filter in filtersDict.OrderBy(p => p.Key))
            {
                // Both dictionaries come from the same reflected properties, so this lookup
                // supplies the declared type for the key.
                if (!propTypesDict.TryGetValue(filter.Key, out var type))
                    continue;

                // setup list
                if (typeof(IList).IsAssignableFrom(type) && type.IsGenericType)
                {
                    subsetRequest.Filters.Add(new PropertyFilter(filter.Key,
                        (filter.Value as List<int>).EnumerableToPropertyFilterValue()));
                    continue;
                }

                // setup date
                if (filter.Value is DateTime? && !filter.Key.StartsWith("RangeApo") && !filter.Key.StartsWith("RangeEos"))
                {
                    // Only non-null DateTime values reach here; a null boxed DateTime? fails the
                    // is-test and falls through to the plain branch as a null filter. Keys listed
                    // in filtersToGetFullDateTime keep the time of day, while all others are cut
                    // to the date. The '/' in these formats is the current culture's date
                    // separator.
                    string dateTimeFormat = filtersToGetFullDateTime != null &&
                                            filtersToGetFullDateTime.Any(f => f == filter.Key)
                        ? "yyyy/MM/dd HH:mm:ss"
                        : "yyyy/MM/dd";

                    subsetRequest.Filters.Add(new PropertyFilter(filter.Key,
                        (filter.Value as DateTime?)?.ToString(dateTimeFormat)));
                    continue;
                }

                // setup date ranges
                if (filter.Key.StartsWith("RangeApo"))
                {
                    // For 'RangeApoAge' the filter is stored under the base name 'Age', the same
                    // entry that the matching 'RangeEosAge' completes.
                    var subsetFilterName = filter.Key.Replace("RangeApo", "");
                    var correspondingEos = "RangeApo" + subsetFilterName;

                    if (!filtersDict.Keys.Any(k => k == correspondingEos))
                        throw new Exception($"Corresponding Eos Property '{correspondingEos}' not declared on {filterReqName}");

                    var filterQuery = subsetRequest.Filters.FirstOrDefault(f => f.PropertyName == subsetFilterName);
                    var fromValue = "";

                    string dateTimeFormat = filtersToGetFullDateTime != null &&
                                            filtersToGetFullDateTime.Any(f => f == filter.Key)
                        ? "yyyy/MM/dd HH:mm:ss"
                        : "yyyy/MM/dd";

                    var range = filter.Value is DateTime? ? (filter.Value as DateTime?)?.ToString(dateTimeFormat) : filter.Value?.ToString();
                    // A value opens an inclusive bound, so 18 gives '[18,'. A null value opens an
                    // unbounded side, '(,'.
                    fromValue = filter.Value != null ? "[" + range + "," : "(,";
                    
                    if (filterQuery == null)
                    {
                        subsetRequest.Filters.Add(new PropertyFilter(subsetFilterName, fromValue));
                    }
                    else
                    {
                        // An existing entry for the base name is overwritten with just the opening
                        // half.
                        filterQuery.Filter = fromValue;
                    }
                }
                else if (filter.Key.StartsWith("RangeEos"))
                {
                    // Requires a matching RangeApo property and throws otherwise. The opening half
                    // written by that property is read back from the filters below.
                    var subsetFilterName = filter.Key.Replace("RangeEos", "");
                    var correspondingApo = "RangeApo" + subsetFilterName;

                    if (!filtersDict.Keys.Any(k => k == correspondingApo))
                        throw new Exception($"Corresponding Apo Property '{correspondingApo}' not declared on {filterReqName}");

                    var filterQuery = subsetRequest.Filters.FirstOrDefault(f => f.PropertyName == subsetFilterName);
                    // If no opening half exists yet, the closing part is appended to an empty
                    // string.
                    var fromValue = string.IsNullOrWhiteSpace(filterQuery?.Filter) ? "" : filterQuery.Filter;

                    string dateTimeFormat = filtersToGetFullDateTime != null &&
                                            filtersToGetFullDateTime.Any(f => f == filter.Key)
                        ? "yyyy/MM/dd HH:mm:ss"
                        : "yyyy/MM/dd";

                    var range = filter.Value is DateTime? ? (filter.Value as DateTime?)?.ToString(dateTimeFormat) : filter.Value?.ToString();
                    // Worked cases for Age: Apo 18 and Eos 65 give '[18,65]'; Apo null and Eos 65
                    // give '(,65]'; Apo 18 and Eos null give '[18,)'.
                    fromValue = fromValue + (filter.Value != null ? range + "]" : ")");

                    // Both sides null yields '(,)', which is stored as a null filter value so the
                    // range carries no bound.
                    fromValue = fromValue == "(,)" ? null : fromValue;

                    if (filterQuery == null)
                    {
                        subsetRequest.Filters.Add(new PropertyFilter(subsetFilterName, fromValue));
                    }
                    else
                    {
                        filterQuery.Filter = fromValue;
                    }
                }
                // setup flat
                else
                {
                    // Strings, numbers, bools and nulls pass through ToString, and a null value
                    // stays a null filter.
                    subsetRequest.Filters.Add(new PropertyFilter(filter.Key, filter.Value?.ToString()));
                }
            }

            // Pruning runs after the loop, so each range entry is seen in its finished form.
            subsetRequest.RemoveInvalidFilters();
        }

        /// <summary>
        /// Builds PageFilters from form.
        /// </summary>
        /// <returns>Filters, dictionary with PageFilters as key - value</returns>
        public Dictionary<string, object> GetFilterValuesDictionaryFromSelf()
        {
            // Returns each public instance property name with its current boxed value, nulls
            // included, which covers the inherited report properties and Sorts.
            var publicProperties = this.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
            var filters = new Dictionary<string, object>();

            foreach (var property in publicProperties)
            {
                var propToGet = property.GetValue(this, null);

                filters.Add(property.Name, propToGet);
            }

            return filters;
        }

        /// <summary>
        /// 
        /// Builds Property - Type from form.
        /// 
        /// </summary>
        /// <returns>Dictionary with PageFilters as key - Type as value</returns>
        private Dictionary<string, Type> GetPropertyTypesFromSelf()
        {
            // Covers the same property set as GetFilterValuesDictionaryFromSelf, but maps each
            // name to its declared type, which lets list properties be told apart.
            var publicProperties = this.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
            var filters = new Dictionary<string, Type>();

            foreach (var property in publicProperties)
            {
                filters.Add(property.Name, property.PropertyType);
            }

            return filters;
        }

        private void _AddSortsToFormDictionary(SubsetRequest subsetRequest,
            Dictionary<string, object> result)
        {
            // Sorts are written as 'Sorts[0]', 'Sorts[1]' and so on, and any plain 'Sorts' key
            // holding the form's own list is removed.
            var sorts = MapSubsetRequestSortsToFormRequestSorts(subsetRequest);

            AddSubSetListValuesToFormRequest(sorts, "Sorts", result);
        }

        public List<string> MapSubsetRequestSortsToFormRequestSorts(SubsetRequest subsetRequest)
        {
            // Inverse of the parsing in _MapFromValueSortsToSubsetRequest: a descending sort on
            // 'reportYear' becomes 'ReportYear_DESC'.
            return subsetRequest.Sorts
                .Select((s, i) =>
                {
                    var sortName = _toUppercaseFirstLetter(s.PropertyName);
                    var order = s.isDescending ? "DESC" : "ASC";
                    return sortName + "_" + order;
                }).ToList();
        }

        private Dictionary<string, object> _BuildFiltersDictionary(SubsetRequest subsetRequest)
        {
            // GetFilters from this
            Dictionary<string, object> result = GetFilterValuesDictionaryFromSelf();
            // i set values to the corresponding filters
            foreach (var filter in subsetRequest.Filters)
            {
                // Filter names may arrive camel-cased, so 'reportYear' is looked up as
                // 'ReportYear'.
                var filterNameToCheck = _toUppercaseFirstLetter(filter.PropertyName);
                if (result.ContainsKey(filterNameToCheck))
                {
                    // list
                    if (!string.IsNullOrWhiteSpace(filter.Filter) && filter.Filter[0] == '{')
                    {
                        // A value starting with '{' is a list. Its ids are parsed as ints and
                        // written as 'Name[0]', 'Name[1]' and so on, replacing the plain key.
                        var idsFromString =
                            FilterHelper.GetFilterListFromValue<int>(filter
                                .Filter);

                        AddSubSetListValuesToFormRequest(idsFromString, filterNameToCheck, result);

                        continue;
                    }

                    // not list
                    if (bool.TryParse(filter.Filter, out var boolVal))
                    {
                        // Parsing order decides the stored type: bool first (only true/false, any
                        // case), then int, then DateTime in the current culture, else the raw
                        // string. So '42' becomes int 42 and 'True' becomes true. A null filter
                        // fails all three parses and stores null.
                        result[filterNameToCheck] = boolVal;
                    }
                    else if (int.TryParse(filter.Filter, out var intVal))
                    {
                        result[filterNameToCheck] = intVal;
                    }
                    else if (DateTime.TryParse(filter.Filter, out var dateTimeVal))
                    {
                        result[filterNameToCheck] = dateTimeVal;
                    }
                    else
                    {
                        result[filterNameToCheck] = filter.Filter;
                    }
                }
                // range filter
                else if (FilterHelper.IsRangeFilter(filter.Filter))
                {
                    // Names that are not properties themselves but carry a range string are spread
                    // onto the RangeApoName and RangeEosName properties, where those exist.
                    AddSubsetFilterRangeValuesToFormRequest(result, filter, filterNameToCheck);
                }
            }

            return result;
        }

        /// <summary>
        /// Adds the list items to the dictionary under indexed form keys and removes the plain key.
        /// </summary>
        private void AddSubSetListValuesToFormRequest<T>(List<T> listItems, string formItemName,
            Dictionary<string, object> formValuesDictionary)
        {
            // A null or empty list leaves the dictionary unchanged, so the plain key keeps the
            // form's value. Indexed keys are added with Add, so an existing 'Name[i]' key throws.
            if (listItems != null && listItems.Any())
            {
                for (int i = 0; i < listItems.Count; i++)
                {
                    var item = listItems[i];
                    formValuesDictionary.Add(_createPostRequestFormListKey(formItemName, i), item);
                }

                // The plain key is dropped so that only the indexed keys describe the list.
                if (formValuesDictionary.ContainsKey(formItemName))
                {
                    formValuesDictionary.Remove(formItemName);
                }
            }
        }

        private void AddSubsetFilterRangeValuesToFormRequest(Dictionary<string, object> propsDict,
            PropertyFilter filter, string filterNameToCheck)
        {
            if (FilterHelper.IsRangeFilter(filter.Filter))
            {
                // For 'Age' with '[18,65]' the targets are 'RangeApoAge' and 'RangeEosAge'.
                var rangeApoPropName = "RangeApo" + filterNameToCheck;
                var rangeEosPropName = "RangeEos" + filterNameToCheck;
                // Bracket style is discarded: '[18,65]' and '(18,65)' both split to ['18','65'],
                // and '(,65]' splits to ['', '65'].
                var rangeFilters = filter.Filter.Replace("[", "")
                    .Replace("]", "")
                    .Replace("(", "")
                    .Replace(")", "")
                    .Split(",");

                // An empty side leaves the property at its current form value.
                if (propsDict.ContainsKey(rangeApoPropName) && !string.IsNullOrWhiteSpace(rangeFilters[0]))
                {
                    // Int is tried before DateTime. A side that parses as neither leaves the
                    // property unchanged.
                    if (int.TryParse(rangeFilters[0], out var intValApo))
                    {
                        propsDict[rangeApoPropName] = intValApo;
                    }
                    else if (DateTime.TryParse(rangeFilters[0], out var dateTimeValApo))
                    {
                        propsDict[rangeApoPropName] = dateTimeValApo;
                    }
                }

                if (propsDict.ContainsKey(rangeEosPropName) && !string.IsNullOrWhiteSpace(rangeFilters[1]))
                {
                    if (int.TryParse(rangeFilters[1], out var intValEos))
                    {
                        propsDict[rangeEosPropName] = intValEos;
                    }
                    else if (DateTime.TryParse(rangeFilters[1], out var dateTimeValEos))
                    {
                        propsDict[rangeEosPropName] = dateTimeValEos;
                    }
                }
            }
        }

        private string _createPostRequestFormListKey(string keyName, int index)
        {
            // Example: 'Sorts' and 2 give 'Sorts[2]', the indexed naming used for list items in
            // posted form data.
            return $"{keyName}[{index}]";
        }

        public string _toUppercaseFirstLetter(string s)
        {
            // Null or empty input yields an empty string rather than null.
            if (string.IsNullOrEmpty(s))
            {
                return string.Empty;
            }

            // Only the first character changes, using the current culture, so 'reportYear' becomes
            // 'ReportYear'.
            return char.ToUpper(s[0]) + s.Substring(1);
        }
    }
}

// Stand-in for Telerik UI for Blazor (data source requests and results), written from this project's callers.
using System.Collections;
using System.Globalization;
using System.Reflection;

namespace Telerik.DataSource
{
    public enum ListSortDirection { Ascending, Descending }

    public enum FilterOperator { IsEqualTo, IsLessThan, IsLessThanOrEqualTo, IsGreaterThan, IsGreaterThanOrEqualTo, Contains }

    public interface IFilterDescriptor { }

    public class FilterDescriptor : IFilterDescriptor
    {
        public string Member { get; set; }
        public Type MemberType { get; set; }
        public FilterOperator Operator { get; set; }
        public object Value { get; set; }

        /// <summary>The value converted to MemberType where it can be.</summary>
        public object ConvertedValue => DataSourceMembers.ConvertTo(Value, MemberType);
    }

    /// <summary>Its descriptors must all match.</summary>
    public class CompositeFilterDescriptor : IFilterDescriptor
    {
        /// <summary>
        /// The library's composite also has a LogicalOperator that can join its descriptors with
        /// Or; this stub has none, and Matches always requires all of them.
        /// </summary>
        public IList<IFilterDescriptor> FilterDescriptors { get; set; } = new List<IFilterDescriptor>();
    }

    public class SortDescriptor
    {
        public string Member { get; set; }
        public ListSortDirection SortDirection { get; set; }
    }

    public class GroupDescriptor
    {
        public string Member { get; set; }
        public Type MemberType { get; set; }
    }

    public class DataSourceRequest
    {
        /// <summary>1-based page.</summary>
        public int Page { get; set; }
        public int PageSize { get; set; }
        public int Skip { get; set; }
        public IList<SortDescriptor> Sorts { get; set; } = new List<SortDescriptor>();
        public IList<IFilterDescriptor> Filters { get; set; } = new List<IFilterDescriptor>();
    }

    public class DataSourceResult
    {
        public IEnumerable Data { get; set; }
        public int Total { get; set; }
    }

    /// <summary>Reads (nested, dotted) members by name and compares values for filtering and sorting.</summary>
    internal static class DataSourceMembers
    {
        public static object GetValue(object item, string member)
        {
            if (string.IsNullOrEmpty(member)) return null;
            foreach (var name in (member ?? "").Split('.', StringSplitOptions.RemoveEmptyEntries))
            {
                if (item == null) return null;
                item = item.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance)?.GetValue(item);
            }
            return item;
        }

        public static object ConvertTo(object value, Type type)
        {
            type = Nullable.GetUnderlyingType(type ?? typeof(object)) ?? type;
            if (value == null || type == typeof(object) || type.IsInstanceOfType(value)) return value;
            try
            {
                if (type.IsEnum) return value is string s ? Enum.Parse(type, s, true) : Enum.ToObject(type, value);
                return Convert.ChangeType(value, type, CultureInfo.CurrentCulture);
            }
            catch (Exception) { return value; }
        }

        public static int Compare(object a, object b)
        {
            if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
            if (a is string sa) return string.Compare(sa, b.ToString(), StringComparison.CurrentCultureIgnoreCase);
            b = ConvertTo(b, a.GetType());
            return a is IComparable c && a.GetType() == b.GetType() ? c.CompareTo(b) : string.Compare(a.ToString(), b.ToString(), StringComparison.CurrentCultureIgnoreCase);
        }

        public static bool Matches(object item, IFilterDescriptor filter) => filter switch
        {
            CompositeFilterDescriptor c => c.FilterDescriptors.All(f => Matches(item, f)),
            FilterDescriptor f => Matches(GetValue(item, f.Member), f.Operator, f.Value),
            _ => true
        };

        private static bool Matches(object value, FilterOperator op, object filterValue) => op switch
        {
            FilterOperator.Contains => (value?.ToString() ?? "").Contains(filterValue?.ToString() ?? "", StringComparison.CurrentCultureIgnoreCase),
            FilterOperator.IsLessThan => value != null && Compare(value, filterValue) < 0,
            FilterOperator.IsGreaterThan => value != null && Compare(value, filterValue) > 0,
            FilterOperator.IsLessThanOrEqualTo => value != null && Compare(value, filterValue) <= 0,
            FilterOperator.IsGreaterThanOrEqualTo => value != null && Compare(value, filterValue) >= 0,
            _ => Compare(value, filterValue) == 0
        };
    }

    /// <summary>One aggregate of a member: its method ("Sum") and value.</summary>
    public class AggregateResult
    {
        public string AggregateMethodName { get; set; }
        public string Member { get; set; }
        public object Value { get; set; }
    }
}

namespace Telerik.DataSource.Extensions
{
    public static class QueryableExtensions
    {
        /// <summary>Filters, sorts and pages the items as the request asks; Total counts the filtered items.</summary>
        public static DataSourceResult ToDataSourceResult<T>(this IEnumerable<T> source, DataSourceRequest request)
        {
            var items = (source ?? Enumerable.Empty<T>()).Where(i => request.Filters?.All(f => DataSourceMembers.Matches(i, f)) != false).ToList();
            IOrderedEnumerable<T> sorted = null;
            foreach (var sort in request.Sorts ?? new List<SortDescriptor>())
            {
                Func<T, object> key = i => DataSourceMembers.GetValue(i, sort.Member);
                var comparer = Comparer<object>.Create(DataSourceMembers.Compare);
                sorted = sort.SortDirection == ListSortDirection.Descending
                    ? (sorted == null ? items.OrderByDescending(key, comparer) : sorted.ThenByDescending(key, comparer))
                    : (sorted == null ? items.OrderBy(key, comparer) : sorted.ThenBy(key, comparer));
            }
            IEnumerable<T> result = sorted ?? (IEnumerable<T>)items;
            if (request.PageSize > 0) result = result.Skip(Math.Max(request.Page - 1, 0) * request.PageSize).Take(request.PageSize);
            else if (request.Skip > 0) result = result.Skip(request.Skip);
            return new DataSourceResult { Data = result.ToList(), Total = items.Count };
        }
    }

    public static class EnumerableExtensions
    {
        /// <summary>Runs the action on each item.</summary>
        public static void Each<T>(this IEnumerable<T> instance, Action<T> action)
        {
            foreach (var item in instance) action(item);
        }
    }

    public static class CollectionExtensions
    {
        /// <summary>Adds the items to the collection, in their order.</summary>
        public static void AddRange<T>(this ICollection<T> source, IEnumerable<T> items)
        {
            foreach (var item in items) source.Add(item);
        }
    }
}

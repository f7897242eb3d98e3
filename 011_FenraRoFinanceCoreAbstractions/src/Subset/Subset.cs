/*
 * One slice of results of T with total and filtered counts and optional Aggregates key/value
 * pairs.
 */
namespace FenraRo.Finance.Core.Abstractions.Subset
{
    public class Subset<T>
    {
        public int TotalLength;
        public int FilteredLength;
        public T[] Data;
        public ICollection<KeyValuePair<string, string>>? Aggregates;

        public Subset()
        {
        }
    }
}

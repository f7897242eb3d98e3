using System;


namespace FenraRo.AnthropinoDynamiko.Utilities
{
    /// <summary>
    /// Simple mutable key/value holder used for selection lists.
    /// </summary>
    public class Pair<T, U>
    {
        public Pair()
        {
        }

        public Pair(T key, U value)
        {
            this.Key = key;
            this.Value = value;
        }

        /// <summary>Δημιουργεί ένα κενό ζευγάρι Key, Value</summary>
        public static Pair<T, U> CreateEmpty()
        {
            //Needed so the .Equals can properly return data
            //Pair<-1,string.empty> & Pair<-1,null> cant compare
            if (typeof(T) == typeof(int) && typeof(U) == typeof(string))
                return new Pair<int, string>(-1, string.Empty) as Pair<T, U>;
            else if (typeof(T) == typeof(int))
                return new Pair<int, U>(-1, default(U)) as Pair<T, U>;
            else if (typeof(U) == typeof(string))
                return new Pair<T, string>(default(T), string.Empty) as Pair<T, U>;

            return new Pair<T, U>();
        }

        //overrride .Equals mostly for compares to "-1"
        public override bool Equals(Object obj)
        {
            if (obj is Pair<T, U>)
            {
                Pair<T, U> pairObj = obj as Pair<T, U>;
                // Only int/string pairs can ever be equal; any other type arguments always return
                // false, even for the same instance.
                if (typeof(T) == typeof(int) && typeof(U) == typeof(string))
                    return (int)(object)Key == (int)(object)pairObj.Key && Value.ToString() == pairObj.Value.ToString();
            }

            return false;
        }

        public override int GetHashCode()
        {
            // Throws if Key or Value is null, e.g. a pair built with the parameterless constructor
            // and reference types.
            return Key.GetHashCode() ^ Value.GetHashCode();
        }

        public T Key { get; set; }

        public U Value { get; set; }
    }
}

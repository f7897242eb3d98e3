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
                // int/string pairs compare the key and the text; other type arguments compare
                // the key and the value with their own Equals.
                if (typeof(T) == typeof(int) && typeof(U) == typeof(string))
                    return (int)(object)Key == (int)(object)pairObj.Key && string.Equals((string)(object)Value, (string)(object)pairObj.Value);
                return object.Equals(Key, pairObj.Key) && object.Equals(Value, pairObj.Value);
            }

            return false;
        }

        public override int GetHashCode()
        {
            // A null Key or Value, e.g. a pair built with the parameterless constructor
            // and reference types, hashes as 0.
            return (Key == null ? 0 : Key.GetHashCode()) ^ (Value == null ? 0 : Value.GetHashCode());
        }

        public T Key { get; set; }

        public U Value { get; set; }
    }
}

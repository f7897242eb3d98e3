/*
 * Generic key/value pair with value equality. CreateEmpty gives a placeholder: the key is -1 when
 * it is an int, the value is string.Empty when it is a string, and other members take their
 * defaults. Equals and GetHashCode both combine key and value, so pairs can serve as dictionary
 * keys or be matched in lists.
 */
namespace FenraRo.Core.Models;

public class Pair<T, U>
{
    public T Key { get; set; }

    public U Value { get; set; }

    public Pair()
    {
    }

    public Pair(T key, U value)
    {
        Key = key;
        Value = value;
    }

    public static Pair<T, U> CreateEmpty()
    {
        if (typeof(T) == typeof(int))
        {
            if (typeof(U) == typeof(string))
                return new Pair<int, string>(-1, string.Empty) as Pair<T, U>;
            return new Pair<int, U>(-1, default) as Pair<T, U>;
        }
        if (typeof(U) == typeof(string))
            return new Pair<T, string>(default, string.Empty) as Pair<T, U>;
        return new Pair<T, U>();
    }


    /// <summary>
    /// Pair&lt;int,string&gt; compares key and the value text; other type pairs compare key and
    /// value with their own Equals.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj is Pair<T, U>)
        {
            var p = obj as Pair<T, U>;
            if (typeof(T) == typeof(int) && typeof(U) == typeof(string))
            {
                if ((int)(object)this.Key == (int)(object)p.Key)
                    return string.Equals((string)(object)this.Value, (string)(object)p.Value);
                return false;
            }
            // object.Equals treats two nulls as equal and a single null as unequal.
            return object.Equals(this.Key, p.Key) && object.Equals(this.Value, p.Value);
        }

        return false;
    }

    public override int GetHashCode()
    {
        // A null Key or Value hashes as 0.
        return (Key == null ? 0 : Key.GetHashCode()) ^ (Value == null ? 0 : Value.GetHashCode());
    }
}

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

    /// <summary>
    /// Builds a placeholder pair: an int key becomes -1 and a string value becomes empty. Other
    /// types keep their defaults.
    /// </summary>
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
    /// Only Pair&lt;int,string&gt; can ever be equal, comparing key and the value text. Every other
    /// type pair returns false, even for the same instance.
    /// </summary>
    public override bool Equals(object obj)
    {
        if (obj is Pair<T, U>)
        {
            var p = obj as Pair<T, U>;
            if (typeof(T) == typeof(int) && typeof(U) == typeof(string))
            {
                if ((int)(object)this.Key == (int)(object)p.Key)
                    return this.Value.ToString() == p.Value.ToString();
                return false;
            }
        }

        return false;
    }

    public override int GetHashCode()
    {
        // Throws when Key or Value is null.
        return Key.GetHashCode() ^ Value.GetHashCode();
    }
}

using System.Numerics;

namespace FenraRo.Core.Extensions;

public static class IntExtensions
{
    /// <summary>
    /// How many bits of the value are set, e.g. the days held in a flags value.
    /// </summary>
    public static int GetSetBitCount(this int value) => BitOperations.PopCount((uint)value);
}

/*
 * Platform codes, with Unknown as the zero default value.
 */
namespace FenraRo.Core.Models.Enums
{
    public enum OSPlatform
    {
        Unknown = 0,

        Windows = 1,

        Linux = 4,

        Xbox = 5,

        OSX = 6
    }
}

/*
 * Four character classes numbered 1 to 4, so default(CharModes) is 0 and matches no named member.
 */
namespace FenraRo.Finance.GenikhLogistikh.Core;

public enum CharModes
{
    Numbers = 1,
    EnglishChars = 2,
    GreekChars = 3,
    Mixed = 4
}

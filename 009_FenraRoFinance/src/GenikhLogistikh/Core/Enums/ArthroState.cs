/*
 * Four change states; Unchanged is 0, so it is also the default value.
 */
namespace FenraRo.Finance.GenikhLogistikh.Core.Enums;

public enum ArthroState
{
    Unchanged=0,
    Inserted= 1,
    Updated = 2,
    Deleted = 3,
}

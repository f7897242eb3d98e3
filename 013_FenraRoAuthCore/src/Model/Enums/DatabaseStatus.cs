/*
 * Database states numbered 1 to 4, Ok through UnKnown; the value 0 matches none of them.
 */
namespace FenraRo.Auth.Core.Model.Enums;

public enum DatabaseStatus
{
    Ok = 1,
    CouldntOpenConnection = 2,
    DatabaseIsEmpty = 3,
    UnKnown = 4,
}

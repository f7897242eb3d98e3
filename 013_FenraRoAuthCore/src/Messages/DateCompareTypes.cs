namespace FenraRo.Auth.Core.Messages;

/// <summary>
/// Date Compare types : for DateCompareAttribute
/// </summary>
public enum DateCompareTypes
{
    /// <summary>
    /// Implicit values 0 to 4. Reordering the members changes what stored numbers mean.
    /// </summary>
    GreaterThan,
    LessThan,
    Equals,
    GreaterThanOrEquals,
    LessThanOrEquals
}

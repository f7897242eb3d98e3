namespace FenraRo.Finance.Core.Exceptions;

/// <summary>
/// Raised when a change is attempted on a period that has been finalized.
/// </summary>
public class OristikException : Exception
{
    public OristikException(string message) : base(message)
    {
    }
}

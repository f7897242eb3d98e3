namespace FenraRo.Dms.Core.Models;

/// <summary>
/// An error as a server sends it back: the exception's message and its type's assembly-qualified name.
/// </summary>
public class ExceptionResponse
{
    public string Message { get; set; }

    public string AssemblyQualifiedName { get; set; }
}

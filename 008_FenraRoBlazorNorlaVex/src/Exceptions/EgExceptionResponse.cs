using System;

namespace FenraRo.Blazor.NorlaVex.Exceptions;

/// <summary>
/// Shape of the error body the API sends back; only its Message is shown to the user.
/// </summary>
public class EgExceptionResponse
{
    public String? Message { get; set; }
}

using System;

namespace FenraRo.Finance.Core.Abstractions.Messages;

/// <summary>
/// XkeCanPayInfo message localization attribute
/// </summary>
[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
public class XkeCanPayInfoMessageLocalizationAttribute : Attribute
{
    /// <summary>
    /// Constructor
    /// </summary>
    public XkeCanPayInfoMessageLocalizationAttribute()
    {
    }

    /// <summary>
    /// Constructor
    /// </summary>
    public XkeCanPayInfoMessageLocalizationAttribute(string message) : this(message, "el")
    {
    }

    /// <summary>
    /// Constructor
    /// </summary>
    public XkeCanPayInfoMessageLocalizationAttribute(string message, string language)
    {
        // The one-argument constructor sets the language to "el"; the parameterless one leaves
        // both properties null.
        Message = message;
        Language = language;
    }

    public string Language { get; set; }

    public string Message { get; set; }
}

/// <summary>
/// XkeCanPayInfo attribute, error code
/// </summary>
[AttributeUsage(AttributeTargets.All)]
public class XkeCanPayInfoErrorCodeAttribute : Attribute
{
    /// <summary>
    /// Constructor
    /// </summary>
    public XkeCanPayInfoErrorCodeAttribute(int errorCode)
    {
        ErrorCode = errorCode;
    }

    /// <summary>
    /// Only the constructor can set this. AllowMultiple is false by default, so each target has at
    /// most one code.
    /// </summary>
    public int ErrorCode { get; private set; }
}

using System;
using System.Collections.Generic;

namespace FenraRo.Core.Extensions;

public static class ExceptionExtensions
{
    /// <summary>
    /// The message of the exception and of each inner exception, outermost first, one per line.
    /// </summary>
    public static string GetAllMessages(this Exception ex)
    {
        var messages = new List<string>();
        for (var e = ex; e != null; e = e.InnerException)
        {
            messages.Add(e.Message);
        }
        return string.Join(Environment.NewLine, messages);
    }
}

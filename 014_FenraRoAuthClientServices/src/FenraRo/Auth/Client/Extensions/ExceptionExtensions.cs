using System;
using System.Collections.Generic;

namespace FenraRo.Auth.Client.Extensions;

public static class ExceptionExtensions
{
    /// <summary>
    /// The messages of the exception and of every inner one, a line each.
    /// </summary>
    public static string GetAllMessages(this Exception ex)
    {
        var messages = new List<string>();
        for (var e = ex; e != null; e = e.InnerException)
            messages.Add(e.Message);
        return string.Join(Environment.NewLine, messages);
    }
}

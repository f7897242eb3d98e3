/*
 * Outcome of an operation: status, message and error list; Errors starts empty rather than null.
 */
using System.Collections.Generic;
using FenraRo.Core.Models.Common;

namespace FenraRo.Core.Models;

public class MethodResult
{
    public MethodResult()
    {
        Errors = new List<string>();
    }

    public MethodStatusCode Status { get; set; }

    public string Message { get; set; }

    public List<string> Errors { get; set; }
}

/*
 * Exception type with the three usual constructors, each passing the message and the inner
 * exception unchanged to Exception.
 */
using System;

namespace FenraRo.Auth.Core.Model.Dtos;

public class NotificationException : Exception
{
    public NotificationException() { }
    public NotificationException(string message) : base(message) { }
    public NotificationException(string message, Exception inner) : base(message, inner) { }
}

using Sotsera.Blazor.Toaster;

namespace FenraRo.Tests;

/// <summary>
/// Keeps every toast shown, where the app's toaster takes each away again after a few seconds.
/// </summary>
public sealed class ShownToasts : IToaster
{
    public List<(string Type, string Title, string Message)> Toasts { get; } = new();

    public void Success(string message, string title = null, object options = null) => Toasts.Add(("success", title, message));
    public void Error(string message, string title = null, object options = null) => Toasts.Add(("error", title, message));
    public void Info(string message, string title = null, object options = null) => Toasts.Add(("info", title, message));
    public void Warning(string message, string title = null, object options = null) => Toasts.Add(("warning", title, message));
}

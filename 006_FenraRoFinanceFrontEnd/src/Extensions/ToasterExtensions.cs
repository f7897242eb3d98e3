using Sotsera.Blazor.Toaster;

namespace FenraRo.Finance.FrontEnd.Extensions;

public static class ToasterExtensions
{
    /// <summary>
    /// Shows message as an error toast; the failure's own text goes to the browser console.
    /// </summary>
    public static void Error(this IToaster toaster, string exception, string message)
    {
        Console.WriteLine(exception);
        toaster.Error(message, "Σφάλμα");
    }
}

/*
 * Classifies files by extension against three fixed lists: images, text-like documents, and the
 * subset a browser can show, which is pdf alone. A name is reduced to its lowercase extension
 * without the dot, so "Scan.PDF" counts as both text and browser-viewable, while a null name or
 * one without an extension matches nothing.
 */
namespace FenraRo.AnthropinoDynamiko.Utilities;

/// <summary>
/// Tells a stored file's kind from its name or MIME type, for the document viewers.
/// </summary>
public static class FileHelper
{
    public static readonly string[] ImageFileExtensions = { "png", "jpg", "jpeg", "gif", "bmp", "webp", "svg" };
    public static readonly string[] TextFileExtensions = { "pdf", "doc", "docx", "txt", "rtf", "odt", "xls", "xlsx", "csv" };
    public static readonly string[] ViewableTextFileExtensions = { "pdf" };

    private static readonly Dictionary<string, string> ExtensionsByMimeType = new(StringComparer.OrdinalIgnoreCase)
    {
        ["application/pdf"] = "pdf",
        ["image/jpeg"] = "jpg",
        ["image/svg+xml"] = "svg",
        ["text/plain"] = "txt",
        ["application/msword"] = "doc",
        ["application/vnd.openxmlformats-officedocument.wordprocessingml.document"] = "docx",
        ["application/vnd.ms-excel"] = "xls",
        ["application/vnd.openxmlformats-officedocument.spreadsheetml.sheet"] = "xlsx",
    };

    /// <summary>"application/pdf" gives "pdf"; an unlisted type gives its subtype ("image/png" gives "png").</summary>
    public static string GetFileExtensionFromMimeType(string mimeType)
    {
        if (string.IsNullOrWhiteSpace(mimeType)) return null;
        // The lookup ignores case, so "Application/PDF" still gives "pdf".
        if (ExtensionsByMimeType.TryGetValue(mimeType, out var extension)) return extension;
        // The fallback keeps everything after the last slash, parameters included, so "text/csv;
        // charset=utf-8" gives "csv; charset=utf-8". A value with no slash is just lowercased.
        return mimeType.Contains('/') ? mimeType[(mimeType.LastIndexOf('/') + 1)..].ToLowerInvariant() : mimeType.ToLowerInvariant();
    }

    /// <summary>
    /// Contains compares ordinally, which is why Extension lowercases first.
    /// </summary>
    public static bool IsImageFile(string fileName) => ImageFileExtensions.Contains(Extension(fileName));

    public static bool IsTextFile(string fileName) => TextFileExtensions.Contains(Extension(fileName));

    public static bool CanViewTextFileInWebBrowser(string fileName) => ViewableTextFileExtensions.Contains(Extension(fileName));

    private static string Extension(string fileName) =>
        Path.GetExtension(fileName ?? string.Empty).TrimStart('.').ToLowerInvariant();
}

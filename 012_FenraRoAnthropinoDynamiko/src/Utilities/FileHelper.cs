namespace FenraRo.AnthropinoDynamiko.Utilities
{
    /// <summary>
    /// Tells files apart by the extension of their name, and gives the extension of a MIME type.
    /// </summary>
    public static class FileHelper
    {
        public static readonly string[] ImageFileExtensions = { "png", "jpg", "jpeg", "gif", "bmp", "svg", "webp" };

        public static readonly string[] TextFileExtensions = { "pdf", "txt", "doc", "docx", "odt", "rtf", "xls", "xlsx", "csv" };

        /// <summary>
        /// The text files that a browser shows by itself.
        /// </summary>
        public static readonly string[] ViewableTextFileExtensions = { "pdf" };

        private static readonly Dictionary<string, string> ExtensionsByMimeType = new(StringComparer.OrdinalIgnoreCase)
        {
            ["image/jpeg"] = "jpg",
            ["image/svg+xml"] = "svg",
            ["text/plain"] = "txt",
            ["application/msword"] = "doc",
            ["application/vnd.openxmlformats-officedocument.wordprocessingml.document"] = "docx",
            ["application/vnd.ms-excel"] = "xls",
            ["application/vnd.openxmlformats-officedocument.spreadsheetml.sheet"] = "xlsx",
            ["application/vnd.oasis.opendocument.text"] = "odt"
        };

        /// <summary>
        /// "application/pdf" gives "pdf"; a type not listed gives its subtype.
        /// </summary>
        public static string GetFileExtensionFromMimeType(string mimeType)
        {
            if (string.IsNullOrWhiteSpace(mimeType)) return "";
            if (ExtensionsByMimeType.TryGetValue(mimeType, out var extension)) return extension;
            return mimeType.Split('/').Last().ToLowerInvariant();
        }

        public static bool IsImageFile(string fileName) => ImageFileExtensions.Contains(GetExtension(fileName));

        public static bool IsTextFile(string fileName) => TextFileExtensions.Contains(GetExtension(fileName));

        public static bool CanViewTextFileInWebBrowser(string fileName) => ViewableTextFileExtensions.Contains(GetExtension(fileName));

        private static string GetExtension(string fileName) => Path.GetExtension(fileName ?? "").TrimStart('.').ToLowerInvariant();
    }
}

/*
 * Static helpers that call browser JavaScript functions through IJSRuntime. One saves a byte array
 * as a file. Two overloads open a file for editing through the tray library, either by dmsId alone
 * or with an argument object.
 */
using Microsoft.JSInterop;
using System.Net.Http;

namespace FenraRo.Blazor.NorlaVex.Utils;
public class FileUtils
{
    public static async Task SaveAsAsync(IJSRuntime js, string filename, byte[] data)
    {
        // The bytes are passed as a Base64 string, so the JavaScript function receives text to
        // decode, and its returned value is discarded.
        await js.InvokeAsync<object>("saveAsFile", filename, Convert.ToBase64String(data));
    }

    public static async Task EditFileWithTrayAsync(IJSRuntime js, Guid dmsId)
    {
        await js.InvokeAsync<object>("taldevelBlazorLib.EditFileWithTrayByDmsId", dmsId);
    }

    public static async Task EditFileWithTrayAsync(IJSRuntime js, EditFileWithTrayArgs editFileWithTrayArgs)
    {
        await js.InvokeAsync<object>("taldevelBlazorLib.EditFileWithTray", editFileWithTrayArgs);
    }
}

public class EditFileWithTrayArgs
{
    public Guid? dmsId { get; set; }
    public string HtmlFormFieldName { get; set; }
    public string getFileUrl { get; set; }
    public string uploadFileUrl { get; set; }
}

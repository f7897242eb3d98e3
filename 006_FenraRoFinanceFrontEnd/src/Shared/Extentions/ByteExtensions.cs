/*
 * Hands a byte array to the browser for download through the JavaScript function
 * openFromByteArray, passing the file name and content type (PDF by default) from the options
 * object.
 */
using Microsoft.JSInterop;
using Sotsera.Blazor.Toaster;
using System;

namespace FenraRo.Finance.FrontEnd.Shared.Extentions
{
    public class ByteExtensionsDownloadOptions
    {
        public string FileName { get; set; }
        public string ContentType { get; set; } = "application/pdf";
        
    }
    public static class ByteExtensions
    {
        public async static void Download(this byte[] bytes,
            IJSRuntime js,
            ByteExtensionsDownloadOptions options,
            IToaster toasterSrv = null
        )
        {
            // Null and zero-length arrays both count as empty, so nothing reaches the browser, and
            // an error toast appears only if a toaster was passed.
            if((bytes?.Length ?? 0) == 0)
            {
                if(toasterSrv!=null)
                {
                    toasterSrv.Error("Η αποθήκευση του αρχείου απέτυχε.");
                }
                return;
            }

            await js.InvokeVoidAsync("openFromByteArray", new
            {
                data = bytes,
                fileName = options.FileName,
                contentType = options.ContentType
            });
        }
    }
}

/*
 * Ways to present a report; labels use Display(Name) from DataAnnotations, and no member is 0.
 */
using System.ComponentModel.DataAnnotations;

namespace FenraRo.AnthropinoDynamiko.DataModel
{
    public enum ReportPreviewType
    {
        [Display(Name = "Stimulsoft Previewer")]
        StimulsoftPreviewer = 1,
        [Display(Name = "Pdf File")]
        PdfFile = 2,
    }
}

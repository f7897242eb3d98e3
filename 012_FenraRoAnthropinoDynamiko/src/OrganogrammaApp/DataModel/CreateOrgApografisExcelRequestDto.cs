/*
 * Extends the public API apografi request with the chosen Excel layout and the uploaded file's
 * content.
 */
using FenraRo.AnthropinoDynamiko.Abstractions.DataModel;

namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;

public class CreateOrgApografisExcelRequestDto : CreateOrgApografisPublicApiRequestDto
{
    public ApografiExcelType ExcelType { get; set; }
    public TaldevelByteArrayContentDto ExcelFile { get; set; }
}

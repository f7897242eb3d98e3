/*
 * Excel layouts an apografi request can name; there is only one, valued 1, with Greek Description
 * text.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;

public enum ApografiExcelType
{
    [Description("Μονάδες, θέσεις και εργαζόμενοι")]
    XlsxApografiPosWithMonadaOrgPosisWithEmployees = 1,
}

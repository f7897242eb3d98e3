/*
 * Answer to whether deletion is allowed, with a Reason string.
 */
namespace FenraRo.Finance.Core.Abstractions.Ofeiletes;

public class OfeiletisCanDeleteResponse
{
    public bool AllowDelete { get; set; }
    public string Reason { get; set; }
}

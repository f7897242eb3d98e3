/*
 * Data carrier for one Cpv entry with optional Code, EL text, CategoryId and IsUserDefined.
 */
namespace FenraRo.Finance.Core.Abstractions.Proionta;

public class CpvDto
{
    public int Id { get; set; }

    public string? Code { get; set; }

    public string? EL { get; set; }

    public int? CategoryId { get; set; }

    public bool? IsUserDefined { get; set; }
}

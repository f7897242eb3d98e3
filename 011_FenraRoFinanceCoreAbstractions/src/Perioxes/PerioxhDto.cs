/*
 * Data carrier for a Perioxh with an optional OrganikiMonadaId.
 */
namespace FenraRo.Finance.Core.Abstractions.Perioxes;

public class PerioxhDto
{
    public long Id { get; set; }

    public string Perigrafi { get; set; }

    public int? OrganikiMonadaId { get; set; }
}

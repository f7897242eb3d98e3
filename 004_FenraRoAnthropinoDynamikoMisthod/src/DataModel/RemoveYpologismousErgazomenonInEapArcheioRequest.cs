/*
 * Request and response shapes for changing the calculations attached to an EapArcheio, plus a
 * totals DTO. The remove request carries YpologismoiMisthodosiasErgazomenoiIds, which is a
 * different id list from the YpologismoiMisthodosiasIds used by the add and delete requests.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

public class RemoveYpologismousErgazomenonInEapArcheioRequest
{
    public int EapArcheioId { get; set; }
    public List<int> YpologismoiMisthodosiasErgazomenoiIds { get; set; }
}

public class AddYpologismousErgazomenonInEapArcheioResponse
{
    /// <summary>
    /// Done defaults to true in all three responses, so a response built without assigning it
    /// reports success.
    /// </summary>
    public bool Done { get; set; } = true;
}

public class RemoveYpologismousErgazomenonInEapArcheioResponse
{
    public bool Done { get; set; } = true;
}

public class DeletedYpologismousMisthodosiasInEapArcheioRequest
{
    public int EapArcheioId { get; set; }
    public List<int> YpologismoiMisthodosiasIds { get; set; }
}

public class DeletedYpologismousMisthodosiasInEapArcheioResponse
{
    public bool Done { get; set; } = true;
}

/// <summary>
/// Plain totals with no derived members; SynoloPliroteon is stored as given and is not computed
/// from the other sums.
/// </summary>
public class ArcheioEapSumsDetailDto
{
    public decimal SynoloApodoxon { get; set; }
    public decimal SynoloKratiseisTameion { get; set; }
    public decimal SynoloDaneia { get; set; }
    public decimal SynoloForoi { get; set; }
    public decimal SynoloErgodotikon { get; set; }
    public decimal SynoloPliroteon { get; set; }
    public decimal SumA15 { get; set; }
    public decimal SumB15 { get; set; }
    public decimal Prokatavoles { get; set; }
}

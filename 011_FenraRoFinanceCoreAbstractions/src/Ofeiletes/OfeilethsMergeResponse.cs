/*
 * Merge contract. The request names a TargetOfeilethsId, the long source ids in Items, two
 * optional skip flags and a TransactionId. The response reports ids in Succceeded and Failed plus
 * result rows. OfeilethsMergeError pairs a source id with a Reason.
 */
namespace FenraRo.Finance.Core.Abstractions.Ofeiletes;
public class OfeilethsMergeRequest : FenraRo.Core.Models.Http.Request
{
    public long TargetOfeilethsId { get; set; }
    public List<long> Items { get; set; }
    public bool? SkipTelh { get; set; }
    public bool? SkipFinance { get; set; }
    public string TransactionId { get; set; }
}

public class OfeilethsMergeResponse : FenraRo.Core.Models.Http.Response
{

    /// <summary>
    /// None of these lists is initialised; each is null until set.
    /// </summary>
    public List<long> Succceeded { get; set; }
    public List<long> Failed { get; set; }
    public List<OfeilethsSearchItem> Items { get; set; }
}

public class OfeilethsMergeError
{
    public long SourceOfeilethsId { get; set; }
    public string Reason { get; set; }
}

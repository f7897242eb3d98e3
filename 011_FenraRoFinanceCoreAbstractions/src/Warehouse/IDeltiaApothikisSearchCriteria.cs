/*
 * Builds on the Analosis criteria, so it carries the common fields and SimeioAnalosisId, then adds
 * four optional Is flags.
 */
namespace FenraRo.Finance.Core.Abstractions.Warehouse;

public interface IDeltiaApothikisSearchCriteria : IDeltiaAnalosisSearchCriteria
{
    public bool? IsAnalosis { get; set; }
    public bool? IsExagogis { get; set; }
    public bool? IsEisagogis { get; set; }
    public bool? IsEndodiakinisis { get; set; }
}

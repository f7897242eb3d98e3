/*
 * Adds an optional SimeioAnalosisId to the common slip criteria.
 */
using FenraRo.Finance.Core.Abstractions.Apothiki;

namespace FenraRo.Finance.Core.Abstractions.Warehouse;

public interface IDeltiaAnalosisSearchCriteria : IDeltiaApothikisCommonCriteria
{
    public int? SimeioAnalosisId { get; set; }
}

/*
 * Adds no members to IDeltiaApothikisCommonCriteria; it only gives these criteria a type of their
 * own.
 */
namespace FenraRo.Finance.Core.Abstractions.Apothiki;

public interface IDeltiaEndodiakinisisSearchCriteria : IDeltiaApothikisCommonCriteria
{
}

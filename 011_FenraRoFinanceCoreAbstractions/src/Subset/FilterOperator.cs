/*
 * Ways to combine filters; And is 0 and Or is 1, so default(FilterOperator) is And.
 */
namespace FenraRo.Finance.Core.Abstractions.Subset;

public enum FilterOperator
{
    And, Or
}

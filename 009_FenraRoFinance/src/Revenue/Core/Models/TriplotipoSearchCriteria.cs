/*
 * Adds no members; all criteria come from SearchTriplotipoEggrafesRequest.
 */
using FenraRo.Finance.Core.Abstractions.Triplotipa;

namespace FenraRo.Finance.Revenue.Core.Models;
public class TriplotipoSearchCriteria : SearchTriplotipoEggrafesRequest
{

}

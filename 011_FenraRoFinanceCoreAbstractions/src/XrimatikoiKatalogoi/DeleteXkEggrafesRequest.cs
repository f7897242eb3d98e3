/*
 * Delete request listing Ids plus Options. Options has no initializer, so it is null unless
 * supplied; both of its flags default to false.
 */
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi;

public class DeleteXkEggrafesRequest
{
    public IEnumerable<long> Ids { get; set; }
    public DeleteXkEggrafesRequestOptions Options { get; set; }
}

public class DeleteXkEggrafesRequestOptions
{
    public bool ShouldDeleteXkIfNoEggrafesExists { get; set; } = false;
    public bool ForceValidEggrafesToDelete { get; set; } = false;
}

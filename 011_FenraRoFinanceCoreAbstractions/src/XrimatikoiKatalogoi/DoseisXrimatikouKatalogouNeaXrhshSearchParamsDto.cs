/*
 * Holds a DosiIds list, which starts null because it has no initializer.
 */
using FenraRo.Core.Models.Http;
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi;

public class DoseisXrimatikouKatalogouNeaXrhshSearchParamsDto
{
    public IList<long> DosiIds { get; set; }
}

/*
 * Request carrying RemittanceInfoBaseCode entries plus the nullable DiasEnabled and EltaEnabled
 * flags; BaseCodes starts as an empty list, so it is not null by default.
 */
using FenraRo.Core.Models;
using System.Collections.Generic;
using FenraRo.Core.Models.Http;
using FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon;

namespace FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon;

public class CreateRemittanceInfoRequestDto : Request, IDto
{
    public bool? DiasEnabled { get; set; }
    public bool? EltaEnabled { get; set; }

    public List<RemittanceInfoBaseCode> BaseCodes { get; set; } = new();
}

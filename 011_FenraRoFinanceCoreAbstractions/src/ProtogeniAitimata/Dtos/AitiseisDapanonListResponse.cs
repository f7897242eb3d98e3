using System.Collections.Generic;
using FenraRo.Core.Models.Http;

namespace FenraRo.Finance.Core.Abstractions.ProtogeniAitimata.Dtos;

public class AitiseisDapanonListResponse : Response
{
    /// <summary>
    /// List of all the entries after filter is applied by related criteria
    /// </summary>
    public IList<AitisiDapanonDto> Entries { get; set; } = new List<AitisiDapanonDto>();
}

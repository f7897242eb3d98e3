/*
 * Response type that carries a list of SimvasiThirdParties entries on top of the shared HTTP
 * Response base.
 */
using FenraRo.Core.Models.Http;
using FenraRo.Finance.Supplies.Bll.Simvaseis.Dtos;
using System.Collections.Generic;

namespace FenraRo.Finance.Supplies.Bll.Simvaseis.Dtos
{
    public class SimvaseisThirdPartiesResponse: Response
    {
        public IList<SimvasiThirdParties> Entries { get; set; }
    }
}

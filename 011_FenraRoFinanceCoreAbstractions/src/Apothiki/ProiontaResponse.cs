/*
 * Pairs the shared Response base with a list of ProionDto. The list is null unless the producer
 * assigns it.
 */
using System.Collections.Generic;
using FenraRo.Core.Models.Http;
using FenraRo.Finance.Core.Abstractions.Proionta;

namespace FenraRo.Finance.Core.Abstractions.Apothiki
{
    public class ProiontaResponse : Response
    {
        public IList<ProionDto> Dtos { get; set; }
    }
}

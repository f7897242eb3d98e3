/*
 * Response envelope exposing a sequence of OikothenEggrafhDto lines as Entries.
 */
using FenraRo.Core.Models.Http;
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.Oikothen
{
    public class OikothenEggrafesResponse : Response
    {
        public IEnumerable<OikothenEggrafhDto> Entries { get; set; }
    }
}

/*
 * Response wrapper and DTO for listing payment orders to third parties. Each EntalmataThirdParties
 * entry is flat: the contractor, department, series and state come as strings, and nullable dates
 * record payment, treasury and cancellation. Parastatika nests the related documents and starts as
 * an empty list, whereas the response's Entries is nullable and starts unset.
 */
using FenraRo.Core.Models.Http;
using FenraRo.Finance.Supplies.Core.Models.Parastatika;
using System;
using System.Collections.Generic;

namespace FenraRo.Finance.Supplies.Core.Models.XEP
{
    public class EntalmataThirdPartiesResponse : Response
    {
        public IList<EntalmataThirdParties>? Entries { get; set; }
    }

    public class EntalmataThirdParties
    {
        /// <summary>
        /// Numeric id of the order, kept apart from ArithmosXep, which may be null.
        /// </summary>
        public int XEPID { get; set; }
        public DateTime HmeromhniaEkdosis { get; set; }
        public decimal Poso { get; set; }
        public DateTime? HmeromhniaExoflisis { get; set; }
        public string? SynalasomenosEponymia { get; set; }
        public string? SynalasomenosAfm { get; set; }
        public string? Tmima { get; set; }
        public int? ArithmosXep { get; set; }
        public string? AitiologiaDapanhs { get; set; }
        public DateTime? HmeromhniaTameiou { get; set; }
        public string? Seira { get; set; }
        public string? AitiologiaAkyrosis { get; set; }
        public DateTime? HmeromhniaAkyrosis { get; set; }
        public string? DiavgeiaADA { get; set; }
        public string? Katastasi { get; set; }

        /// <summary>
        /// Initialized to an empty list, so an entry without documents serializes an empty
        /// collection instead of null.
        /// </summary>
        public IList<ParastatikaEntalmatwnThirdPartiesDto> Parastatika { get; set; } = new List<ParastatikaEntalmatwnThirdPartiesDto>();
    }

    
}

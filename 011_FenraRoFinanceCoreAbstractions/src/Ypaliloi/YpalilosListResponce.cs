/*
 * YpalilosResponceEntry with two Response wrappers: the list wrapper's Entries start empty, while
 * the single wrapper's Item starts null.
 */
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.Ypaliloi
{
    public class YpalilosListResponce : FenraRo.Core.Models.Http.Response
    {
        public YpalilosListResponce()
        {
            Entries = new List<YpalilosResponceEntry>();
        }

        public List<YpalilosResponceEntry> Entries { get; set; }
    }

    public class YpalilosResponce : FenraRo.Core.Models.Http.Response
    {
        public YpalilosResponceEntry Item { get; set; }
    }

    public class YpalilosResponceEntry
    {
        public int Id { get; set; }
        public string Onoma { get; set; }
        public string Epitheto { get; set; }
        /// <summary>
        /// Puts Epitheto first, the reverse of XristisDto.FullName, and does not trim. Epitheto "B"
        /// with Onoma "A" gives "B A", and both null give " ".
        /// </summary>
        public string Onomateponimo { get { return Epitheto + " " + Onoma; } }
        public string? StoixeiaEpikoinonias { get; set; }
        public bool? Anenergos { get; set; }
        public int? TmimaId { get; set; }
        public int? YpiresiaId { get; set; }
        public string? TmimaPerigrafi { get; set; }
        public string? YpiresiaPerigrafi { get; set; }
    }
}

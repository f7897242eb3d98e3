/*
 * Extends MisthodotikiBaseDto with an Id, a flat copy of the Synalasomenos details as strings and
 * a header-level KaDapanonId. It also redeclares Eggrafes with the richer line type.
 */
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.Parastatika
{
    public class MisthodotikiDto : MisthodotikiBaseDto
    {
        public int Id { get; set; }
        public string SynalasomenosDoy { get; set; }
        public string SynalasomenosOnoma { get; set; }
        public string SynalasomenosEponimo { get; set; }
        public string SynalasomenosEponymia { get; set; }
        public string SynalasomenosEpaggelma { get; set; }
        public string SynalasomenosAfm { get; set; }
        public string SynalasomenosTelephone { get; set; }
        public string SynalasomenosFax { get; set; }
        public string SynalasomenosKodikos { get; set; }
        public string SynalasomenosOdos { get; set; }
        public string SynalasomenosPoli { get; set; }
        public string SynalasomenosTK { get; set; }
        public string SynalasomenosNumero { get; set; }
        public long? KaDapanonId { get; set; }

        /// <summary>
        /// This Eggrafes hides the base one, so the object holds two separate lists. Code that
        /// treats the object as MisthodotikiBaseDto sees only the base list, and lines added
        /// through one type do not appear through the other.
        /// </summary>
        public IList<ProionMisthodotikisDto> Eggrafes { get; set; } = new List<ProionMisthodotikisDto>();
    }
}

/*
 * Input that pairs source and destination leave type ids and narrows the requests by
 * ErgazomenoiIds, an optional Apo–Eos range and KatastaseisAitiseon given as ints; every list
 * starts empty rather than null.
 */
using System;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    public class AntistoixisiEidonAdeiasAitiseonAdeionRequest
    {
        public List<int> ErgazomenoiIds { get; set; } = new List<int>();
        public DateTime? Apo { get; set; }
        public DateTime? Eos { get; set; }
        public List<int> KatastaseisAitiseon { get; set; } = new List<int>();
        public List<AntistoixisiEidousAdeiasItem> Antistoixiseis { get; set; } = new List<AntistoixisiEidousAdeiasItem>();
    }
}

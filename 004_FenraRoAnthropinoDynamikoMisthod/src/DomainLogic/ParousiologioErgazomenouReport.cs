/*
 * Flat report row for one ErgazomenosId on one Imerominia. It combines identity and unit fields,
 * enum statuses with description strings, day and minute counts, and three booleans from which two
 * computed flags are derived.
 */
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using System;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class ParousiologioErgazomenouReport
    {
        public int ErgazomenosId { get; set; }
        public string ErgazomenosOnoma { get; set; }
        public string ErgazomenosEponimo { get; set; }
        public string ErgazomenosAfm { get; set; }
        public string ErgazomenosAmka { get; set; }

        public KatastasiErgazomenou ErgazomenosKatastasi { get; set; }
        /// <summary>
        /// GetDescription runs on each read; the result is not stored.
        /// </summary>
        public string ErgazomenosKatastasiDescription { get => ErgazomenosKatastasi.GetDescription(); }

        public Fylo? ErgazomenosFylo { get; set; }
        /// <summary>
        /// Returns null, not an empty string, when ErgazomenosFylo has no value.
        /// </summary>
        public string ErgazomenosFyloDescription { get => ErgazomenosFylo.HasValue ? ErgazomenosFylo.Value.GetDescription() : null; }

        public string ErgazomenosArithmosTaftotitas { get; set; }
        public string ErgazomenosOnomaPatros { get; set; }
        public string ErgazomenosOnomaMitros { get; set; }

        public string ErgazomenosMonada { get; set; }
        public string ErgazomenosThesi { get; set; }

        public int ImeresApousias { get; set; }
        public int ImeresApergias { get; set; }
        public int LeptaApousias { get; set; }
        public int LeptaApergias { get; set; }
        public int ImeresAstheneias { get; set; }

        public int OresRepoApoDedoulevmena { get; set; }
        public int ImeresRepo { get; set; }

        /// <summary>
        /// Paron is always the negation of Apon, so the two can never both be true.
        /// </summary>
        public bool Paron => !Apon;
        /// <summary>
        /// True if any of the three flags is set. For example, Apergia true with the other two
        /// false gives Apon true and Paron false, and all three false gives Apon false.
        /// </summary>
        public bool Apon => Astheneia || Apergia || Apousia;
        public string DedomenoImeras { get; set; }
        public string DedomenoYperorion { get; set; }
        public DateTime Imerominia{ get; set; }

        public bool Astheneia { get; set; }
        public bool Apergia { get; set; }
        public bool Apousia { get; set; }
    }
}

/*
 * Holds one entry's state, date range and linked ids. For Apodochon and Kratiseon alike, it also
 * holds a mode plus positive and negative percentages and amounts.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using System;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class AnadromikoErgazomenosDto : EntityDto<int>
    {
        public KatastasiAnadromikouErgazomenou Katastasi { get; set; }
        /// <summary>
        /// The four percentages start at 100 but are nullable, so null can still be assigned and
        /// must be handled apart from 100.
        /// </summary>
        public decimal? PosostoDosisThetikonApodochon { get; set; } = 100;
        public decimal? PosostoDosisArnitikonApodochon { get; set; } = 100;
        public decimal? PosostoDosisThetikonKratiseon { get; set; } = 100;
        public decimal? PosostoDosisArnitikonKratiseon { get; set; } = 100;
        public DateTime YpologismoiApo { get; set; }
        public DateTime YpologismoiEos { get; set; }
        public string Sfalma { get; set; }
        public int AnadromikoId { get; set; }
        public int ErgazomenosId { get; set; }
        public int SymvasiId { get; set; }
        public int EidosSymvasiId { get; set; }
        /// <summary>
        /// Mode and amount fields start null while the percentage fields do not, so a new instance
        /// carries 100 but no amount.
        /// </summary>
        public TroposYpologismouPosostouDosisAnadromikon? TroposYpologismouPosostouDosisApodochon { get; set; }
        public decimal? PosoDosisThetikonApodochon { get; set; }
        public decimal? PosoDosisArnitikonApodochon { get; set; }
        public TroposYpologismouPosostouDosisAnadromikon? TroposYpologismouPosostouDosisKratiseon { get; set; }
        public decimal? PosoDosisThetikonKratiseon { get; set; }
        public decimal? PosoDosisArnitikonKratiseon { get; set; }
    }
}

/*
 * Shapes one row of a query result: identifying fields for a KA, nullable classification fields, a
 * block of decimal amounts, service and chapter ids, further summed amounts and the snapshot date
 * the figures belong to. Nothing here computes a value; every field holds what the query returned.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Finance.Proypologismos.Core.Models.QueryResult
{
    public class ApologismosDapanon
    {
        /// <summary>
        /// KAID is the key, so each row of a result needs a distinct value here.
        /// </summary>
        [Key]
        public long KAID { get; set; }
        public string KA { get; set; }
        public string AnalitikiPerigrafi { get; set; }
        public long PateraID { get; set; }
        public int? Etos { get; set; }
        public int? Epipedo { get; set; }
        public int? KatastasiID { get; set; }

        /// <summary>
        /// The amounts are non-nullable decimals, unlike the int? fields above, so a query filling
        /// this shape has to return a value such as 0 for each of them rather than null.
        /// </summary>
        public decimal Egkrithenta { get; set; }
        public decimal Anamorfoseis { get; set; }
        public decimal ProypolMeAnamorfoseis { get; set; }
        public decimal ArxikaEntalthenta { get; set; }
        public decimal Akiroseis { get; set; }
        public decimal TelikaEntalthenta { get; set; }
        public decimal Plirothenta { get; set; }
        public decimal PliroteoYpoloipo { get; set; }
        public decimal AdiathetiPistosi { get; set; }

        public int? KefalaioID { get; set; }
        public int? YphresiaKAID { get; set; }
        public string YphresiaKA { get; set; }

    public decimal TimologiaSum { get; set; }
        public decimal ParastatikaMisthodosiasSum { get; set; }
        public decimal Timologithenta { get; set; }
        public decimal DesmefthentaTimologiaSum { get; set; }
        public decimal DesmefthentaParastatikaMisthodosiasSum { get; set; }
        public decimal DesmefthentaParastatikaSum { get; set; }
        public decimal EADSum { get; set; }

        public DateTime SnapShotDate { get; set; }
    }
}

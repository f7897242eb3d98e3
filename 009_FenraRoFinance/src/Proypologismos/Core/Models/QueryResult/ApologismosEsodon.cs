/*
 * Holds two query result shapes that carry the same eight decimal amounts. One has a row per KA,
 * with identifying and nullable classification fields and a snapshot date. The other is keyed only
 * by GenikosLogariasmosID and carries its description. Neither class computes anything; values
 * arrive as the query returns them.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Finance.Proypologismos.Core.Models.QueryResult
{
    public class ApologismosEsodon
    {
        [Key]
        public long ID { get; set; }
        public string KA { get; set; }
        public string AnalitikiPerigrafi { get; set; }
        public long PateraID { get; set; }
        public int? Etos { get; set; }
        public int? KatastasiID { get; set; }
        public int? Epipedo { get; set; }
        public int? KefalaioID { get; set; }
        public int? YphresiaKAID { get; set; }

        /// <summary>
        /// Non-nullable decimals, so the query must return a value for each amount, not null.
        /// </summary>
        public decimal Egkrithenta { get; set; }
        public decimal AnamorfoseisSum { get; set; }
        public decimal ProypolMeAnamorfoseis { get; set; }
        public decimal Bebaiothenta { get; set; }
        public decimal DiagrafesSum { get; set; }
        public decimal TelikaBebaiothenta { get; set; }
        public decimal GrammatiaSum { get; set; }
        public decimal EisprakteoYpoloipo { get; set; }
        public DateTime SnapShotDate { get; set; }
    }

    public class ApologismosEsodonAnaGenikoLogariasmo
    {
        /// <summary>
        /// A short key, so the ids it can hold stop at 32767, and each row needs a distinct value.
        /// </summary>
        [Key]
        public short GenikosLogariasmosID { get; set; }
        public string GenikosLogariasmosPerigrafi { get; set; }

        public decimal Egkrithenta { get; set; }
        public decimal AnamorfoseisSum { get; set; }
        public decimal ProypolMeAnamorfoseis { get; set; }
        public decimal Bebaiothenta { get; set; }
        public decimal DiagrafesSum { get; set; }
        public decimal TelikaBebaiothenta { get; set; }
        public decimal GrammatiaSum { get; set; }
        public decimal EisprakteoYpoloipo { get; set; }
    }
}

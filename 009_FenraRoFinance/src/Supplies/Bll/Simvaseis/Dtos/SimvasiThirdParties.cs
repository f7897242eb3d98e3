/*
 * Plain data objects with no logic. SimvasiThirdParties holds header fields plus two child lists:
 * SimvasiEggrafiThirdParties line items, and SynalasomenoiThirdPartiesDto entries that hold only
 * an Eponymia and an Afm.
 */
using System;
using System.Collections.Generic;

namespace FenraRo.Finance.Supplies.Bll.Simvaseis.Dtos
{
    public class SimvasiThirdParties
    {
        public SimvasiThirdParties()
        {
        }

        /// <summary>
        /// Most dates and amounts here are nullable, so a value that was not supplied stays null
        /// instead of falling back to a default date or 0.
        /// </summary>
        public int Id { get; set; }
        public string ToposYpografis { get; set; }
        public DateTime? HmerominiaYpografis { get; set; }
        public decimal? PosoPoinikisRitras { get; set; }
        public string ParatiriseisPinikisRitras { get; set; }
        public string TroposEpilisisDiaforon { get; set; }
        public string Perigrafi { get; set; }
        public string Sxolia { get; set; }
        /// <summary>
        /// IsEnabled and AA are not nullable and default to false and 0 when unset.
        /// </summary>
        public bool IsEnabled { get; set; }
        public int AA { get; set; }

        public decimal? PosoKatakirosis { get; set; }
        public string Nomologia { get; set; }
        public string ArithmosProtokollou { get; set; }
        public DateTime? HmerominiaProtokolou { get; set; }
        public decimal? PosoFPA { get; set; }
        public string ADAM { get; set; }
        public DateTime? HmerominiaEnarxis { get; set; }
        public string IdiotitaYpografon { get; set; }
        public decimal? PosoKatakirosisMeFpa { get; set; }
        public string Tmima { get; set; } 
        public string Ypallilos { get; set; }


        /// <summary>
        /// Both lists start empty, so a new object has no null collections unless a caller assigns
        /// null.
        /// </summary>
        public IList<SimvasiEggrafiThirdParties> Eggrafes { get; set; } = new List<SimvasiEggrafiThirdParties>();
        public IList<SynalasomenoiThirdPartiesDto> Synalasomenoi { get; set; } = new List<SynalasomenoiThirdPartiesDto>();
    }

    /// <summary>
    /// Carries no key field, so entries can be told apart only by their Eponymia and Afm values.
    /// </summary>
    public class SynalasomenoiThirdPartiesDto
    {
        public string Eponymia { get; set; }
        public string Afm { get; set; }
    }

    /// <summary>
    /// Each amount is independent and nullable. Nothing here derives AxiaFPA, KathariAxia or
    /// SinolikiAxiaMeFPA from Axia and the discount fields, so whoever fills the object must keep
    /// them consistent.
    /// </summary>
    public class SimvasiEggrafiThirdParties
    {
        public string Perigrafi { get; set; }
        public string CPV { get; set; }
        public string KA { get; set; }
        public string KAPerigrafi { get; set; }
        public decimal? Posotita { get; set; }
        public string MM { get; set; }
        public decimal? Axia { get; set; }
        public decimal? AxiaProEkptosis { get; set; }
        public decimal? EkptosiEpiToisEkato { get; set; }
        public decimal? EkptosiPoso { get; set; }
        public decimal? FPA { get; set; }
        public decimal? AxiaFPA { get; set; }
        public decimal? KathariAxia { get; set; }
        public decimal? SinolikiAxiaMeFPA { get; set; }
    }
}

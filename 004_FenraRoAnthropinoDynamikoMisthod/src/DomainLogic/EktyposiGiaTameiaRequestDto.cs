using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using System;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class EktyposiGiaTameiaRequest : ProvoliMisthodosiasRequest
    {
        // ˆ Āöåėì÷čÜ śđÅ Ä÷Āîę­îåÖ āåċåĀÏ Óğ ðåñéģøéÜÜīöù 
        public List<int> SelectedStoicheiaMisthodosiasOmadesIds { get; set; }

        /// <summary>
        /// Integer view of the enum for clients that send numbers; the setter casts without a range
        /// check, so an undefined number is stored as it is.
        /// </summary>
        public int ProvoliEktyposisGiaTameiaInt { get => Convert.ToInt32(ProvoliEktyposisGiaTameia); set => ProvoliEktyposisGiaTameia = (ProvoliEktyposisGiaTameia)value; }
        // s 1 -Ō éáīåéä ĀõîĉîåóéĀĀĂÜÜöù 
        // s 2 -Ō éáīåéä ĀõîĉîåóéĀĀĂÜÜöù ĀÇ śđÖìęíçś åýéōēÑóçś
        // s 3 -Ō éáīåéä ĀõîĉîåóéĀĀĂÜÜöù ĀÇ śđÖìęíçś åýéōēÑóçś & Ā÷ ļáîţ åñēáóéęà
        public ProvoliEktyposisGiaTameia ProvoliEktyposisGiaTameia { get; set; } = ProvoliEktyposisGiaTameia.TameioSynoptika;
    }

    /// <summary>
    /// Summary printout, one line per group and fund.
    /// </summary>
    public class EktyposiTameioSynoptikaResponse : ProvoliMisthodosiasResponse
    {
        public List<EktyposiTameioSynoptikaItem> Data { get; set; }
    }
    /// <summary>
    /// Detailed printout, one line per employee, pay element and fund.
    /// </summary>
    public class EktyposiTameioAnalytikaMeErgazomenoResponse : ProvoliMisthodosiasResponse
    {
        public List<EktyposiTameioAnalytikaMeErgazomenoItem> Data { get; set; }
    }

    public class EktyposiTameioSynoptikaItem
    {
        //s ð ōŋĀåýČĀé.ĀÇÜåĀ÷ĀÜöù
        public string KodikosEmfanisis { get; set; }
        //s ð ōŋĀåýČĀé.őõîĀÀéćô
        public string Sintomografia { get; set; }
        //s ð ōŋĀåýČĀé.źîśĆĻ÷
        public string Onoma { get; set; }
        //s ð ōŋĀåýČĀé.Ā÷ń÷ĂÜ÷
        public TyposOmadasStoicheiouMisthodosias TyposOmadas { get; set; }
        /// <summary>
        /// Computed from TyposOmadas on every read, so it is never sent separately.
        /// </summary>
        public string TyposOmadasPerigrafi { get => TyposOmadas.GetDescription(); }
        //s tameio.őäįîÜåĀ÷ĀÜöù
        public string TameioOnoma { get; set; }
        //s tameio.őõîĀÀéćô
        public string TameioSyntomografia { get; set; }
        //s éöÑ 
        public decimal Poso { get; set; }
    }
    public class EktyposiTameioAnalytikaMeErgazomenoItem
    {
        //"s ð ĀåýČĀé.Ńõéćąéåöù"
        public int ErgazomenosId { get; set; }
        //s erg.őņïśĆĻ÷"
        public string ErgazomenosOnoma { get; set; }
        //"s erg.őāåĚīśĆĻ÷"
        public string ErgazomenosEponimo { get; set; }
        //"s erg.őņïśĆĻ÷Ēśóçś"
        public string ErgazomenosOnomaPatros { get; set; }
        //"s erg.őĀÜé"
        public string ErgazomenosAfm { get; set; }
        //"s erg.őäīĒ" 
        public string ErgazomenosAmka { get; set; }
        //"s y.őĂåēìļóåéä "
        public string YpologismosMisthodosiasPerigrafi { get; set; }
        //"s y.Ēæ öåċåĀÏ, s tameio.őåöü"
        public string YpologismosMisthodosiasMinasEtos { get; set; }
        //"s y. Ēæ öåċåĀÏ"
        public int? YpologismosMisthodosiasMinas { get; set; }
        //"s tameio.őåöü"
        public int? YpologismosMisthodosiasEtos { get; set; }
        // "s y.őĀåýĂåāÜÜù "
        public string EidosSymvasisPerigrafi { get; set; }
        //"s sm.őĂåēĀ÷ś ővĀÇ CONCAT(em.m,X'0B',em.x) "
        public string EidosMisthodosiasPerigrafi { get; set; }
        // s stomm.őĂåēņôīśęûś źļĀĻśłő s tseir.ĒģëþÜéóçś źļĀĻśłő CONCAT(em.m,X'0B',em.x)    
        public string StoicheioMisthodosiaPerigrafiEktiposis { get; set; }
        //s protyposm."őõîĀÀéćô"
        public string StoicheioMisthodosiaProtypoSyntomografia { get; set; }
        //s protyposm."ęîśĆĻ÷"
        public string StoicheioMisthodosiaProtypoOnoma { get; set; }
        //s stomm."Ā÷ń÷ĂÜ÷"
        public TyposOmadasStoicheiouMisthodosias TyposOmadas { get; set; }
        /// <summary>
        /// Computed text of TyposOmadas, like the summary line.
        /// </summary>
        public string TyposOmadasPerigrafi { get => TyposOmadas.GetDescription(); }
        //s stomm."ÜÇÜåĀ÷ĀÜÆ"
        public string KodikosEmfanisisOmadas { get; set; }
        //s stomm."őõîĀÀéćô"
        public string SintomografiaOmadas { get; set; }
        //s stomm."źîśĆĻ÷"
        public string OnomaOmadas { get; set; }
        //s t."őäįîÜåĀ÷ĀÜöù ővĀÇ tsmm.őäįîÜåĀ÷ĀÜöù "
        public string TameioOnoma { get; set; }
        //s t."őõîĀÀéćô"
        public string TameioSyntomografia { get; set; }
        //"éöÑ
        public decimal Poso { get; set; }
    }

}

/*
 * Carries ErgazomenosProsopiko data as a DTO that inherits ErgazomenosProsopikoBaseDto and adds
 * settable properties in two regions, Hidden and Assignable. The two Hidden properties start with
 * fixed defaults. The Assignable ones start at their type defaults: null for strings and nullable
 * dates or ids, false for the bools and 0 for ErgodotisId. The class has no logic of its own, so
 * any check on these values happens in the code that fills or reads it.
 */
using System;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions.Enums;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType("ErgazomenosProsopiko")]

    public class ErgazomenosProsopikoDto : ErgazomenosProsopikoBaseDto
    {
        #region Hidden

        /// <summary>
        /// Starts as true, so a new instance has this flag set unless a caller clears it.
        /// </summary>
        public bool ChrisiImerominiasDiorismouStonYpologismoTonVareon { get; set; } = true;
        /// <summary>
        /// Defaults to YpologismosMkKaiVathmou, so an instance built without setting this property
        /// carries that mode.
        /// </summary>
        public TroposLeitourgiasYpologismou TroposLeitourgiasYpologismou { get; set; } = TroposLeitourgiasYpologismou.YpologismosMkKaiVathmou;
        #endregion

        #region Assignable

        public string ArithmosFekDiorismou { get; set; }
        public DateTime? ImerominiaFekDiorismou { get; set; }
        public DateTime? ImerominiaOrkomosias { get; set; }
        public DateTime? ImerominiaDiorismou { get; set; }
        public DateTime? ImerominiaAnalipsisKathikontwn { get; set; }
        public bool YpologismosMeImerominiaDiorismou { get; set; }
        public DateTime? ImerominiaApoxorisis { get; set; }
        public string ArithmosMitroouIka { get; set; }
        public DateTime? ImerominiaMonimopoiisis { get; set; }
        public DateTime? ImerominiaKoinopoiisisDiorismou { get; set; }
        public string ArithmosAnakoinosisMonimopoiisis { get; set; }
        public string FasiSeiraMonimopoiisis { get; set; }
        public DateTime? ImerominiaTautotitas { get; set; }
        public string EkdotisTautotitas { get; set; }
        public bool PalaiosAsfalismenos { get; set; }
        public int? DoyId { get; set; }
        public int? EikonaId { get; set; }
        public int? AitiologiaApoxorisisId { get; set; }
        /// <summary>
        /// Plain int, unlike the nullable ids above it, so an unset value reads 0 rather than null.
        /// </summary>
        public int ErgodotisId { get; set; }
        public SistimataAntlisisPym SistimataAntlisisPym { get; set; }
        public string ScholioMisthodosia { get; set; }

        #endregion
    }
}

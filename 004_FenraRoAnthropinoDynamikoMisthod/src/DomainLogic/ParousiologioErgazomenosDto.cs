/*
 * Data carriers for an entity tagged KatastasiParousiologiouErgazomenos.
 * ParousiologioErgazomenosDto holds ids, a status, a confirmation date, several
 * ParousiologioEidosDedomenon values, day and minute counts with matching SelectedDayDto lists,
 * two DedomenaFormasYpologismouYperoriasDto objects, confirmer details and comments.
 * ParousiologioErgazomenosMeMisthodosiesDto adds a list of
 * KatastasiParousiologiouErgazomenosYpologismosMisthodosiasDto entries. Only
 * ImeresRepoApoDedoulevmena is computed; every other member is stored.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using System;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    /// <summary>
    /// The attribute names the entity type with a string that differs from the class name.
    /// </summary>
    [EntityType("KatastasiParousiologiouErgazomenos")]
    public class ParousiologioErgazomenosDto : EntityDto<int>
    {
        public int KatastasiParousiologiouId { get; set; }
        public int ErgazomenosId { get; set; }
        public KatastasiParousiologioErgazomenos Katastasi { get; set; }
        public DateTime? ImerominiaVevaiosis { get; set; }
        public ParousiologioEidosDedomenon DedomenaPouYparxoun { get; set; }
        public ParousiologioEidosDedomenon DedomenaPouYparxounGiaAnadromika { get; set; }
        /// <summary>
        /// Unlike the two values above, this pair is nullable, so null stays distinct from every
        /// enum value, including 0.
        /// </summary>
        public ParousiologioEidosDedomenon? DedomenaPouMetaferthikan { get; set; }
        public ParousiologioEidosDedomenon? DedomenaPouMetaferthikanGiaAnadromika { get; set; }
        public ParousiologioEidosDedomenon EditedDedomena { get; set; }
        public int ImeresApousias { get; set; }
        public int ImeresApergias { get; set; }
        public int LeptaApousias { get; set; }
        public int LeptaApergias { get; set; }
        /// <summary>
        /// These lists are not initialised here and stay null unless they are assigned.
        /// </summary>
        public List<SelectedDayDto> DedomenaApousion { get; set; }
        public List<SelectedDayDto> DedomenaApergion { get; set; }

        // ˆ òéìäåíéêçò ÄéáöåâìçØòÖ, īìïæâéÖ & ÄáöÜóöàēáØÖÖ
        public int ImeresAstheneias { get; set; }
        public List<SelectedDayDto> DedomenaAstheneias { get; set; }

        // ˆ ÄöèţÜéìò ÄåÜóåéñ
        public int OresRepoApoDedoulevmena { get; set; }
        public int ImeresRepo { get; set; }
        /// <summary>
        /// Integer division by 6 truncates: 13 gives 2, and any value from 0 to 5 gives 0.
        /// </summary>
        public int ImeresRepoApoDedoulevmena { get => OresRepoApoDedoulevmena / 6; }

        //éÖ ő åýìäóöéçś ĀàÜòåĀ÷ĀÜÅèå ÄáöÜéñáóçò ÇđáéłåýÑÆ - ő ĀåýĀ÷åĀöÆ ÜéìĀæéĆōĀöÆōçò êìáéïîýÆōåòö
        public DedomenaFormasYpologismouYperoriasDto DedomenaYperorionApoDedoulevmena { get; set; }

        // ÄïĀĀāÅ
        public DedomenaFormasYpologismouYperoriasDto DedomenaYperorionAnaKlimakio { get; set; }

        public int YpefthinosVevaiosisId { get; set; }
        public bool XrisimopoieitaiSeYpologismousMisthodosias { get; set; }
        public bool MporeiNaKseklidothei { get; set; }
        public int? ErgazomenosPouVevaioseId { get; set; }
        public int? AnatheorisiParousiologiouErgazomenosId { get; set; }
        public string ErgazomenosPouVevaioseOnoma { get; set; }
        public string ErgazomenosPouVevaioseEponimo { get; set; }
        public string Sxolia { get; set; }
        public DateTime CreationTime { get; set; }
    }
    /// <summary>
    /// Inherits every field above and adds only the list below.
    /// </summary>
    public class ParousiologioErgazomenosMeMisthodosiesDto : ParousiologioErgazomenosDto
    {
        public List<KatastasiParousiologiouErgazomenosYpologismosMisthodosiasDto> YpologismoiMisthodosias { get; set; }
    }
}

/*
 * Request object carrying a start date and an optional end date, a group id, an optional template
 * id, an optional ProelefsiVasikouMisthou value, seven per-day int fields from
 * LeptaErgasiasDeftera to LeptaErgasiasKyriaki, two optional category ids, boolean flags and an id
 * list.
 */
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using System;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class DimiourgiaParametronYpologismouRequestDto
    {
        public DateTime ImerominiaApo { get; set; }
        /// <summary>
        /// Only the end date is nullable; an unset ImerominiaApo holds DateTime.MinValue rather
        /// than null.
        /// </summary>
        public DateTime? ImerominiaEos { get; set; }
        public int OmadaYpologismouMisthodosiasId { get; set; }
        public int? ProtypoMisthodosiasId { get; set; }
        public ProelefsiVasikouMisthou? ProelefsiVasikouMisthou { get; set; }
        public bool AnalisiOronErgasiasStiMisthodosia { get; set; }
        /// <summary>
        /// These seven ints default to 0 when not sent, so 0 and an absent value look the same.
        /// </summary>
        public int LeptaErgasiasDeftera { get; set; }
        public int LeptaErgasiasTriti { get; set; }
        public int LeptaErgasiasTetarti { get; set; }
        public int LeptaErgasiasPempti { get; set; }
        public int LeptaErgasiasParaskevi { get; set; }
        public int LeptaErgasiasSavvato { get; set; }
        public int LeptaErgasiasKyriaki { get; set; }
        public int? KatigoriaAsfalistikonEisforonEpikourikisId { get; set; }
        public int? KatigoriaAsfalistikonEisforonPronoiasId { get; set; }

        /// <summary>
        /// These two flags are independent properties, and nothing here stops both being true.
        /// </summary>
        public bool ProvlepsiForouMonoApoTinEnarksiTisSymvasis { get; set; }
        public bool ProvlepsiForouMonoEosTinEnarksiTisSymvasis { get; set; }

        //ˆ Āö×åÖ ðėçñåÜÜ 
        public List<int> ErgazomenoiIds { get; set; }
    }
}

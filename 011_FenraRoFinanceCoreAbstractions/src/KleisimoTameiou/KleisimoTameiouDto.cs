/*
 * Input for KleisimoTameiou: the Grammatio and Triplotipo ids with their settings,
 * TroposEispraxhs, and the ApodeixhIds list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Finance.Core.Abstractions.KleisimoTameiou
{
    public class KleisimoTameiouDto
    {
        /// <summary>
        /// The required fields are nullable, so a missing value arrives as null and DataAnnotations
        /// validation can reject it, instead of it silently defaulting to zero.
        /// </summary>
        [Required]
        public long? GrammatioId { get; set; }

        public int? EkdotisId { get; set; }
        public int? AitiologiaGrammatiouId { get; set; }
        public string PerigrafiGrammatiou { get; set; }
        public int? SeiraGrammatiouId { get; set; }
        public int? AAgrammatiou { get; set; }

        [Required]
        public long? TriplotipoId { get; set; }

        public int? AitiologiaTriplotipouId { get; set; }
        public string PerigrafiTriplotipou { get; set; }
        public int? SeiraTriplotipouId { get; set; }
        public int? AAtriplotipou { get; set; }
        public DateTime? HmeromhniaEkdoshs { get; set; }

        [Required]
        public short? TroposEispraxhsId { get; set; }

        public int? TrapezikosLogariasmosId { get; set; }

        /// <summary>
        /// Required rejects only a null list; an empty list still passes validation.
        /// </summary>
        [Required]
        public List<int> ApodeixhIds { get; set; }
    }
}

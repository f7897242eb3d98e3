/*
 * Plain settings object with no logic. It carries an optional startDate/endDate range, an optional
 * YpalilosID, a list of EidoiArthron ids and several flags. A nullable bool left null means that
 * setting was not given.
 */
using System;
using System.Collections.Generic;
using System.Security.Principal;

namespace FenraRo.Finance.GenikhLogistikh.Core
{
    public class ArthraMazikesEnimeroseisParameters
    {
        public ArthraMazikesEnimeroseisParameters()
        {
        }

        public bool CreateArthraFromMisthWithHmerominiaParalavis { get; set; }
        public bool CreateArthraFromParastatikaWithHmerominiaParalavis { get; set; }
        public DateTime? startDate { get; set; }
        public DateTime? endDate { get; set; }
        public int? YpalilosID { get; set; }
        /// <summary>
        /// Starts as an empty list. It stays non-null unless a caller replaces it.
        /// </summary>
        public List<int> EidoiArthron { get; set; } = new();
        public bool GroupByEidos { get; set; }
        public bool? ParsWithArthro { get; set; }
        public bool? ManualArthra { get; set; }
    }
}

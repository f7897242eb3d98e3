/*
 * Links an ApodeixhEsodon, by ApodeixhId, to Grammatio details. Every Grammatio field is nullable,
 * so all of them may be null together.
 */
using System;

namespace FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon
{
    public class ApodeixhEsodonGrammatioInfo
    {
        public int ApodeixhId { get; set; }
        public long? Grammatioid { get; set; }
        public DateTime? HmeromhniaEkdosisGrammatiou { get; set; }
        public string SeiraGrammatiou { get; set; }
        public int? AAGrammatiou { get; set; }
        public string StoixeiaGrammatiou { get; set; }
    }
}

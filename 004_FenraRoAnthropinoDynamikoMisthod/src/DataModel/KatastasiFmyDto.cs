/*
 * Header of one FMY statement: a year with an optional month, the calculation state, period and
 * file kinds, the employer, and include/exclude filters held as strings.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel
{
    public class KatastasiFmyDto : EntityDto<int>
    {
        /// <summary>
        /// Nullable while Etos is not, so a statement may carry a year without a month.
        /// </summary>
        public int? Minas { get; set; }

        public int Etos { get; set; }

        public KatastasiYpologismouMisthodosias KatastasiYpologismou { get; set; }

        public PeriodosKatastasisFmy PeriodosKatastasisFmy { get; set; }

        public EidosArcheiouFmy EidosArcheiouFmy { get; set; }

        /// <summary>
        /// The contract and payroll-kind filters are single strings, not lists like the filter
        /// lists in KatastasiFmyErgazomenosDto.
        /// </summary>
        public string EidiSymvasisFilter { get; set; }

        public string EidiSymvasisEksairountaiFilter { get; set; }

        public string EidiMisthodosiasFilter { get; set; }

        public string EidiMisthodosiasEksairountaiFilter { get; set; }

        public int ErgodotisId { get; set; }

        public string ErgodotisPerigrafi { get; set; }
    }
}

/*
 * Response shapes for income figures: a block of totals plus chart points built from
 * ChartDataModelDto.
 */
using FenraRo.Finance.Core.Abstractions.UiElements;

namespace FenraRo.Finance.Core.Abstractions.Proypologismos.Apologismos
{
    public class ApologismosEsodonResponseDto
    {

        /// <summary>
        /// Neither property has an initializer, so both stay null until assigned.
        /// </summary>
        public PosaApologismouEsodonDto Sums { get; set; }

        public List<ChartDataModelDto> ChartItems { get; set; }
    }

    /// <summary>
    /// All totals are non-nullable decimals defaulting to 0; none is computed from the others in
    /// this class.
    /// </summary>
    public class PosaApologismouEsodonDto
    {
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

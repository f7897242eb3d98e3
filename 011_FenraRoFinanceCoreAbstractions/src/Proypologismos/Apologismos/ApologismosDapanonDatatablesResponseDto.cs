/*
 * Response shapes for a DataTables page of spending figures, optionally carrying a block of
 * totals.
 */
using FenraRo.Finance.Core.Abstractions.Generic;

namespace FenraRo.Finance.Core.Abstractions.Proypologismos.Apologismos
{
    public class ApologismosDapanonDatatablesResponseDto : DataTablesRepsonseDto
    {
        /// <summary>
        /// Nullable, so a page response may be sent with no totals at all; note the lower-case
        /// name, which default serializers keep as is.
        /// </summary>
        public PosaApologismouDapanonDto? sums { get; set; }
    }

    /// <summary>
    /// Every amount is a non-nullable decimal that defaults to 0, so a total never assigned reads
    /// as zero rather than missing. The class only carries the figures; none is derived from the
    /// others here.
    /// </summary>
    public class PosaApologismouDapanonDto
    {
        public decimal Egkrithenta { get; set; }

        public decimal Anamorfoseis { get; set; }

        public decimal ProypolMeAnamorfoseis { get; set; }

        public decimal ArxikaEntalthenta { get; set; }

        public decimal Akiroseis { get; set; }

        public decimal TelikaEntalthenta { get; set; }

        public decimal Plirothenta { get; set; }

        public decimal PliroteoYpoloipo { get; set; }

        public decimal AdiathetiPistosi { get; set; }

        public decimal TimologiaSum { get; set; }

        public decimal ParastatikaMisthodosiasSum { get; set; }

        public decimal Timologithenta { get; set; }

        public decimal DesmefthentaTimologiaSum { get; set; }

        public decimal DesmefthentaParastatikaMisthodosiasSum { get; set; }

        public decimal DesmefthentaParastatikaSum { get; set; }

        public decimal EADSum { get; set; }
    }
}

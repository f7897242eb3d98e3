/*
 * Totals for one FMY earnings type: a description plus Mikta, Kathara, Kratiseis, Foros,
 * EidikiEisfora, Chartosimo and OgaChartosimou sums.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel
{
    public class SynolaTypouApodoxonFmyDto
    {
        public string TyposApodoxonFmyPerigrafi { get; set; }

        public decimal Mikta { get; set; }

        public decimal Kathara { get; set; }

        public decimal Kratiseis { get; set; }

        public decimal Foros { get; set; }

        public decimal EidikiEisfora { get; set; }

        public decimal Chartosimo { get; set; }

        public decimal OgaChartosimou { get; set; }
    }
}

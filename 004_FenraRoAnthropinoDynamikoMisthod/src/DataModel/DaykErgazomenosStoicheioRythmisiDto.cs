/*
 * Setting row that ties a DaykErgazomenos to one EidosSymvasisStoicheioMisthodosias element. It
 * holds an optional DaykStoicheioAntistixisi value and the element's code, AA and group details
 * for display.
 */
using FenraRo.AnthropinoDynamiko.DataModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel
{
    public class DaykErgazomenosStoicheioRythmisiDto : Entity<int>
    {
        public string Perigrafi { get; set; }

        public DaykStoicheioAntistixisi? DaykStoicheioAntistixisi { get; set; }

        public int EidosSymvasisStoicheioMisthodosiasId { get; set; }

        public int DaykErgazomenosId { get; set; }

        public int? StoicheioKodikosTaldevel { get; set; }
        public string StoicheioAA { get; set; }
        public TyposOmadasStoicheiouMisthodosias TyposOmadasStoicheiou { get; set; }
        public string OnomaOmadasStoicheiou { get; set; }

        /// <summary>
        /// Computed text: code 12 with AA "3" gives "12(3)", while a null code interpolates as
        /// empty and gives "(3)".
        /// </summary>
        public string StoicheioKodikosTaldevelAACombined => $"{StoicheioKodikosTaldevel}({StoicheioAA})";
    }
}

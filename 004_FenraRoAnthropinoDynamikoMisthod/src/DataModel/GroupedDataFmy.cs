/*
 * Aggregated amount row keyed by employee, contract element, group type, payroll kind, FMY
 * earnings type, month and calculation. It also carries the element's tax, Xartosimo, Oga and
 * special-contribution flags.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel
{
    public class GroupedDataFmy
    {
        public int ErgazomenosId { get; set; }

        public int EidosSymvasisStoicheioMisthodosiasId { get; set; }

        public TyposOmadasStoicheiouMisthodosias TyposOmadas { get; set; }

        public int EidosMisthodosiasId { get; set; }

        public int FmyTyposApodoxonId { get; set; }

        public int Minas { get; set; }

        public decimal Poso { get; set; }

        public bool SymetecheiStonYpologismoForou { get; set; }

        public bool EinaiXartosimo { get; set; }

        public bool EinaiXartosimoOga { get; set; }

        public bool EidikiEisforaAllileggiis { get; set; }

        public int YpologismosMisthodosiasId { get; set; }

        /// <summary>
        /// Nullable, so a row may carry no EtosAnadromikou value.
        /// </summary>
        public int? EtosAnadromikou { get; set; }
    }
}

/*
 * Per-element flag row for a DaykErgazomenos that says whether one
 * EidosSymvasisStoicheioMisthodosias element is left out of the protypon calculation. It also
 * carries three descriptions.
 */
using FenraRo.AnthropinoDynamiko.DataModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel
{
    public class DaykErgazomenosStoicheioYpologismouProtyponDto : Entity<int>
    {
        public string StoicheioPerigrafi { get; set; }

        public string OmadaPerigrafi { get; set; }

        public string TyposOmadaPerigrafi { get; set; }

        public bool ExereiteStonYpologismoTonProtypon { get; set; }

        /// <summary>
        /// Inverse view with no storage of its own. Reading it negates
        /// ExereiteStonYpologismoTonProtypon, and setting it to true stores false there, so binding
        /// either name changes the same value.
        /// </summary>
        public bool SymmetecheiStonYpologismoTonProtypon
        {
            get { return !ExereiteStonYpologismoTonProtypon; }
            set { ExereiteStonYpologismoTonProtypon = !value; }
        }

        public int EidosSymvasisStoicheioMisthodosiasId { get; set; }

        public int DaykErgazomenosId { get; set; }
    }
}

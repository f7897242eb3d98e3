/*
 * Describes one Klimakio: its current VasikosMisthos and Oromisthio, the required years, an
 * optional Vathmos identifier and its PinakasKlimakion as an identifier and text. It also holds
 * two lists of dated rates, KlimakioOromisthioYperoriasDto and KlimakioVasikosMisthosDto entries.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType("Klimakio")]
    public class KlimakioDto : EntityDto<int>
    {
        public string Perigrafi { get; set; }
        public decimal VasikosMisthos { get; set; }
        public decimal Oromisthio { get; set; }
        public int AnagkaiaEti { get; set; }
        public int? AnagkaiosVathmosId { get; set; }
        public int PinakasKlimakionId { get; set; }
        public string PinakasKlimakion { get; set; }
        public KatigoriaEkpaidefsis? KatigoriaEkpaidefsis { get; set; }
        /// <summary>
        /// The explicit MinValue equals the default DateTime, so an unset date cannot be told apart
        /// from one set to MinValue. Both lists stay null until they are assigned.
        /// </summary>
        public DateTime ImerominiaKlimakiou { get; set; } = DateTime.MinValue;
        public List<KlimakioOromisthioYperoriasDto> OromisthiaYperorion { get; set; }

        public List<KlimakioVasikosMisthosDto> KlimakioVasikoiMisthoi { get; set; }
    }
}

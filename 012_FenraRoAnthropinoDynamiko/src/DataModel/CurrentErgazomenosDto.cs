/*
 * A plain data carrier for one employee record, keyed by ErgazomenosId, with only settable
 * properties and no logic, so whatever fills it sets every value.
 */
using FenraRo.AnthropinoDynamiko.DataModel;

namespace FenraRo.AnthropinoDynamiko.DataModel
{
    public class CurrentErgazomenosDto
    {
        public int ErgazomenosId { get; set; }

        public string Kodikos { get; set; }

        public string KatastasiErgazomenou { get; set; }

        public string Fylo { get; set; }

        /// <summary>
        /// Nullable, so an unknown birth date stays null instead of defaulting to
        /// DateTime.MinValue.
        /// </summary>
        public DateTime? ImerominiaGennisis { get; set; }

        public string Onoma { get; set; }

        public string Eponimo { get; set; }

        public string OnomaPatros { get; set; }

        public string OnomaMitros { get; set; }

        public string Afm { get; set; }

        public string Amka { get; set; }

        public string AmIka { get; set; }

        public string Doy { get; set; }

        public string EidosTaftotitas { get; set; }

        public string ArithmosTaftotitas { get; set; }

        /// <summary>
        /// Also nullable, so an identity document without a date stays null.
        /// </summary>
        public DateTime? ImerominiaTautotitas { get; set; }

        public string Periochi { get; set; }

        public string Odos { get; set; }

        public string Arithmos { get; set; }

        public string TK { get; set; }

        public string Email { get; set; }

        public string Kinito { get; set; }

        public string KinitoErgasias { get; set; }

        public string Stathero { get; set; }
    }
}

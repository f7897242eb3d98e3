/*
 * Flat input for one employee within one payroll calculation. It joins identity fields, the
 * contract, contract type, calculation parameter and calculation group into one object. Each
 * joined part carries its id, and where it has a validity range, a null end leaves that range
 * without an end. Day counts and ImerominiaApo–ImerominiaEos bound the period being calculated.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel
{
    public class ErgazomenosMisthodosiaForYpologismoDto
    {
        public int YpologismosMisthodosiasId { get; set; }
        public int ErgazomenosId { get; set; }
        public string Eponimo { get; set; }
        public string Onoma { get; set; }
        public string Amka { get; set; }
        public string Afm { get; set; }
        public string Kodikos { get; set; }
        public string PaliosKodikos { get; set; }

        public int EidosMisthodosiasId { get; set; }
        public bool EidosMisthodosiasEcheiApodochesAstheneias { get; set; }

        public int SymvasiId { get; set; }
        public DateTime SymvasiApo { get; set; }
        public DateTime? SymvasiEos { get; set; }

        public int EidosSymvasisId { get; set; }
        public string EidosSymvasisPerigrafi { get; set; }
        public EidosApascholisis EidosApascholisis { get; set; }
        public EidosErgazomenou EidosErgazomenou { get; set; }

        public int ParametrosYpologismouMisthodosiasId { get; set; }
        public DateTime ParametrosYpologismouMisthodosiasApo { get; set; }
        public DateTime? ParametrosYpologismouMisthodosiasEos { get; set; }

        public int OmadaYpologismouMisthodosiasId { get; set; }
        public string OmadaYpologismouMisthodosiasPerigrafi { get; set; }

        public int ImeresYpologismouApergias { get; set; }
        public int ImeresYpologismouApousias { get; set; }
        public int ImeresYpologismouMisthodosias { get; set; }
        /// <summary>
        /// A flag kept separately from ImeresYpologismouMisthodosias; nothing here changes the day
        /// count when the flag is set.
        /// </summary>
        public bool ImeresYpologismouMisthodosiasImerologiaka { get; set; }
        public int ImeresYpologismouAstheneias { get; set; }

        /// <summary>
        /// Non-nullable, unlike the other end dates, so both period bounds always hold a value.
        /// </summary>
        public DateTime ImerominiaApo { get; set; }
        public DateTime ImerominiaEos { get; set; }
    }
}

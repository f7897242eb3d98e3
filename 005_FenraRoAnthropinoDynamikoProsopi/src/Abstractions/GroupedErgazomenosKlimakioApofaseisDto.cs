/*
 * Groups an ErgazomenosId's name fields and one KlimakioId with the Apofaseis for that KlimakioId,
 * and reports whether more than one of them is in use.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions
{
    public class GroupedErgazomenosKlimakioApofaseisDto
    {
        public int ErgazomenosId { get; set; }

        public string Onoma { get; set; }

        public string Eponimo { get; set; }

        public string OnomaPatros { get; set; }

        public int KlimakioId { get; set; }

        /// <summary>
        /// Counts Apofaseis with either flag set and is true only above one. Example: three
        /// entries, two flagged, gives true; one flagged gives false. Apofaseis must be set, as a
        /// null list makes Where throw.
        /// </summary>
        public bool XreiazetaiCheirokinitoElegxo => Apofaseis.Where(a => a.ChrisiStiMisthodosia || a.XrisimopoieitaiSeYpologismoProsopikou).Count() > 1;

        public List<KlimakioApofasiProsDiorthosiDto> Apofaseis { get; set; }
    }
}

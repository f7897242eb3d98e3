/*
 * Flat data carrier for one Synalasomenos: names, tax and identity fields, address and contact
 * details, bank data, two dates, several flags, and lookup pairs.
 */
namespace FenraRo.Finance.Core.Abstractions.Synalasomenoi
{
    public class SynalasomenosDto
    {
        public int SynalasomenosID { get; set; }
        public string Onoma { get; set; }
        public string Eponimo { get; set; }
        public string Eponymia { get; set; }
        public string Afm { get; set; }
        public string Telephone { get; set; }
        public string Fax { get; set; }
        public string SynalasomenosKodikos { get; set; }
        public string Odos { get; set; }
        public string Numero { get; set; }
        public string Poli { get; set; }
        public string TK { get; set; }
        /// <summary>
        /// Non-nullable, unlike KEPYO, CAS and IsGenikiKivernisi, which may be null.
        /// </summary>
        public bool SynalasomenosKrathshs { get; set; }
        public bool? KEPYO { get; set; }
        public string KodikosPromithefti { get; set; }
        public string Patronymo { get; set; }
        public string ArithmosTaftotitas { get; set; }
        /// <summary>
        /// Both dates are nullable, so either may be absent.
        /// </summary>
        public DateTime? HmeromhniaLixisForologikisEnimer { get; set; }
        public DateTime? HmeromhniaLixisAsfalistikisEnimer { get; set; }
        public string TrapezaArithmos { get; set; }
        public string Sxolia { get; set; }
        public string Ekxorisi { get; set; }
        public bool? IsGenikiKivernisi { get; set; }
        public string IBAN { get; set; }
        public string Email { get; set; }
        public bool? CAS { get; set; }
        public string AMKA { get; set; }
        /// <summary>
        /// Stored as a string, not a bool.
        /// </summary>
        public string SkipAfmDiavgeia { get; set; }

        /// <summary>
        /// From here on each lookup comes as a pair: a nullable id and a description string.
        /// </summary>
        public int? DoyId { get; set; }
        public string DoyPerigrafi { get; set; }
        public int? EpaggelmaId { get; set; }
        public string EpaggelmaPerigrafi { get; set; }
        public int? EidosForeaGenikisKivernisisId { get; set; }
        public string EidosForeaGenikisKivernisisPerigrafi { get; set; }
        public int? KathgoriaPromitheftiId { get; set; }
        public string KathgoriaPromitheftiPerigrafi { get; set; }
        public int? TrapezaId { get; set; }
        public string TrapezaPerigrafi { get; set; }
    }
}

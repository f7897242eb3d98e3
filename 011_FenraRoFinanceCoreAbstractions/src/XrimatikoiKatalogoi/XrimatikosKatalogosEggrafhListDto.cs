/*
 * Flat list-row shape of one entry, with catalogue, Ofeileths, Efarmogi and Perioxi fields side by
 * side. The amounts, KaEsodonId and OfeilethsId are non-nullable and read 0 when unset, and
 * HasDoseis starts as false.
 */
namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
    public class XrimatikosKatalogosEggrafhListDto
    {
        public long? Id { get; set; }

        public long XrimatikosKatalogosId { get; set; }

        public string XrisiProtisBebaiosis { get; set; }

        public int? AAXrisis { get; set; }

        public string PerigrafiKatalogou { get; set; }

        public long? TriplotipoId { get; set; }

        public string TriplotipoStoixeia { get; set; }

        public long KaEsodonId { get; set; }

        public string Ka { get; set; }

        public DateTime? HmerominiaLixis { get; set; }

        public string KaEsodonPerigrafi { get; set; }

        public long OfeilethsId { get; set; }
        public string OfeilethsEponymia { get; set; }
        public string ComputedAfm { get; set; }


        public int? EfarmogiID { get; set; }

        public string EfarmogiName { get; set; }


        public long? PerioxiId { get; set; }

        public string PerioxiName { get; set; }

        public string AnagnoristikoKatalogou { get; set; }

        public decimal SinolikoPoso { get; set; }

        public decimal Poso { get; set; }

        public decimal PosostoFPA { get; set; }

        public decimal PosoFPA { get; set; }

        public bool? HasDoseis { get; set; } = false;

        /// <summary>
        /// Derived on each read from TriplotipoId, so a value of 42 gives true and null gives
        /// false. It has no setter, so it cannot be assigned directly.
        /// </summary>
        public bool IsBebaiomeno => TriplotipoId.HasValue;
    }
}

/*
 * One KA line of an Anamorfosi, linked by AnamorfosiId, holding Poso beside PreviousPoso and an
 * IsEsoda flag.
 */
namespace FenraRo.Finance.Core.Abstractions.Proypologismos
{
    public class AnamorfosiKaDto
    {
        public long Id { get; set; }
        public string Ka { get; set; }
        public int AnamorfosiId { get; set; }
        public decimal Poso { get; set; }
        public decimal PreviousPoso { get; set; }
        public bool IsEsoda { get; set; }
    }
}

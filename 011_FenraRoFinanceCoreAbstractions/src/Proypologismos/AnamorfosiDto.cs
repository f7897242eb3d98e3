/*
 * Data carrier for one Anamorfosi header and its KA lines.
 */
namespace FenraRo.Finance.Core.Abstractions.Proypologismos
{
    public class AnamorfosiDto
    {
        public AnamorfosiDto()
        {
            // Starting with an empty list lets callers add KaAnamorfosis lines without a null
            // check.
            KaAnamorfosis = new List<AnamorfosiKaDto>();
        }

        public int Id { get; set; }

        public DateTime Imerominia { get; set; }

        public string Etos { get; set; }

        public int? ArithmosApofasis { get; set; }

        public bool IsOristikopoiimeni { get; set; }

        public int? AA { get; set; }

        public List<AnamorfosiKaDto> KaAnamorfosis { get; set; }
    }
}

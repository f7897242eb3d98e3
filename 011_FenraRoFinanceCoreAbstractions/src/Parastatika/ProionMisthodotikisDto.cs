/*
 * Adds to the base line an Id, a ParastatikoId, optional ProionId and EadId, and a Kodikos string.
 */
namespace FenraRo.Finance.Core.Abstractions.Parastatika
{
    public class ProionMisthodotikisDto : ProionMisthodotikisBaseDto
    {
        public int Id { get; set; }
        public int ParastatikoId { get; set; }
        public int? ProionId { get; set; }
        public int? EadId { get; set; }
        public string Kodikos { get; set; }
    }
}

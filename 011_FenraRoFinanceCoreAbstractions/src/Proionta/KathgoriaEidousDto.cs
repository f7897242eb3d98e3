/*
 * Data carrier for a KathgoriaEidous with a nullable PaterasID and Epipedo, a Perigrafh and a
 * Kodikos.
 */
namespace FenraRo.Finance.Core.Abstractions.Proionta
{
    public class KathgoriaEidousDto
    {
        public int Id { get; set; }

        public int? PaterasID { get; set; }

        public int? Epipedo { get; set; }

        public string Perigrafh { get; set; }

        public string Kodikos { get; set; }
    }
}

/*
 * Plain record of an int Id, a Perigrafi text and a nullable UserDefined flag.
 */
namespace FenraRo.Finance.Core.Abstractions.Ofeiletes
{
    public class AitiologiaApenergopoiisisDto
    {
        public int Id { get; set; }
        public string Perigrafi { get; set; }
        public bool? UserDefined { get; set; }
    }
}

/*
 * Plain record of an int Id, a Perigrafi text and a nullable IsPropliromi flag.
 */
namespace FenraRo.Finance.Core.Abstractions.Ofeiletes
{
    public class KatigoriaOfeiletiDto
    {
        public int Id { get; set; }
        public string Perigrafi { get; set; }
        public bool? IsPropliromi { get; set; }
    }
}

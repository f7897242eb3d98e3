/*
 * Plain data carrier pairing an integer Id with a Perigrafi text; it has no logic.
 */
namespace FenraRo.Finance.Core.Abstractions.Grammatia
{
    public class AitiologiaGrammatiouDto
    {
        public int Id { get; set; }

        public string Perigrafi { get; set; }
    }
}

/*
 * Plain Id and Perigrafi pair with no behavior, shaped like AitiologiaGrammatiouDto.
 */
namespace FenraRo.Finance.Core.Abstractions.Grammatia
{
    public class EidosAxiografouDto
    {
        public int Id { get; set; }

        public string Perigrafi { get; set; }
    }
}

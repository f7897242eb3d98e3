/*
 * An id and description pair referenced by TyposEidousDeltiouApothikisId on slip types.
 */
namespace FenraRo.Finance.Core.Abstractions.Warehouse
{
    public class TyposEidousDeltiouApothikisDto
    {
        public int Id { get; set; }
        public string Perigrafi { get; set; }
    }
}

/*
 * One slip type: an id, text, a nullable TyposEidousDeltiouApothikisId link and nullable flags.
 * Nothing here stops several flags from being true together.
 */
namespace FenraRo.Finance.Core.Abstractions.Warehouse
{
    public class EidosDeltiouApothikisDto
    {
        public int Id { get; set; }
        public string Perigrafi { get; set; }
        public int? TyposEidousDeltiouApothikisId { get; set; }
        public bool? IsDefaultOnTypos { get; set; }

        public bool? IsEnarxis { get; set; }
        public bool? IsEpistrofis { get; set; }
        public bool? IsAnalosis { get; set; }
    }
}

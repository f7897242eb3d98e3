/*
 * A list row that extends the full request with an interval-description array, empty rather than
 * null by default, and two flags.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType("AitisiAdeias")]
    public class AitisiAdeiasListDto : AitisiAdeiasDto
    {
        public string[] PerigrafiDiastimataAdeias { get; set; } = [];
        public bool IsPlirosAneklimeni { get; set; }
        public bool IsMerikosAneklimeni { get; set; }
    }
}

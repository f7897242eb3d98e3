/*
 * Result shape pairing a decimal day total, an integer minute total and a message.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    public class GetKathariDiarkeiaDiastimatosDto
    {
        public decimal TotalDays { get; set; }
        public int TotalMinutes { get; set; }
        public string Message { get; set; }
    }
}

/*
 * Result row for one leave interval: its source and destination leave types, the request, interval
 * and ErgazomenosId it belongs to, and Success with an optional ErrorMessage.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    public class AntistoixisiEidonAdeiasAitiseonAdeionResponse
    {
        public int SourceEidosAdeiasId { get; set; }
        public string? SourceEidosAdeiasPerigrafi { get; set; }
        public int DestEidosAdeiasId { get; set; }
        public string? DestEidosAdeiasPerigrafi { get; set; }
        public int AitisiAdeiasId { get; set; }
        public int DiastimaAdeiasId { get; set; }
        public int ErgazomenosId { get; set; }
        public string? ErgazomenosPerigrafi { get; set; }
        public bool Success { get; set; }
        public string? ErrorMessage { get; set; }
    }
}

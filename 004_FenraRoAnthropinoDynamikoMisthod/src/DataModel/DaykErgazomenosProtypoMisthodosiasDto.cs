/*
 * Link with a date range from a DaykErgazomenos to an optional ProtypoMisthodosias, with that
 * template's description carried alongside.
 */
using FenraRo.AnthropinoDynamiko.DataModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel
{
    public class DaykErgazomenosProtypoMisthodosiasDto : Entity<int>
    {
        public DateTime ImerominiaApo { get; set; }

        /// <summary>
        /// Null leaves the period without an end date.
        /// </summary>
        public DateTime? ImerominiaEos { get; set; }

        public int DaykErgazomenosId { get; set; }

        public int? ProtypoMisthodosiasId { get; set; }

        public string ProtypoMisthodosiasPerigrafi { get; set; }
    }
}

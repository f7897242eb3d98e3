/*
 * Request holding an ErgazomenosId, an AitisiAdeiasId and an optional reference date
 * ImerominiaAnaforas that stays null if unset.
 */
using System;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions
{
    public class EidiAdeiasAitisisRequest
    {
        public int ErgazomenosId { get; set; }

        public int AitisiAdeiasId { get; set; }

        public DateTime? ImerominiaAnaforas { get; set; }
    }
}

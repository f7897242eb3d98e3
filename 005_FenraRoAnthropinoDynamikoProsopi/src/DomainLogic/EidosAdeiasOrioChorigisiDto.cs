using System;
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType("EidosAdeiasOrioChorigisi")]
    public class EidosAdeiasOrioChorigisiDto : EntityDto<int>
    {
        public int EidosAdeiasId { get; set; }
        public int ErgazomenosId { get; set; }
        /// <summary>
        /// A decimal, so fractional amounts are allowed.
        /// </summary>
        public decimal Imeres { get; set; }
        public DateTime Apo { get; set; }
        public string Scholio { get; set; }
    }
}

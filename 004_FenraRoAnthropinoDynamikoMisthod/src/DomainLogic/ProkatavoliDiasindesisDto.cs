/*
 * A flat record for one row: its Id, Aitiologia, date and decimal Poso, and the ErpParastastiko
 * series and number as strings with an optional ParastastikoId. It also carries the ErgazomenosId
 * with Onoma, Eponimo, OnomaPatros, Afm and Amka.
 */
using System;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class ProkatavoliDiasindesisDto
    {
		public int Id { get; set; }
		public string Aitiologia { get; set; }
        public DateTime ImerominiaProkatavolis { get; set; }

        public decimal Poso { get; set; }

        public string ErpParastastikoSeira { get; set; }

        public string ErpParastastikoArithmos { get; set; }

        public int? ParastastikoId { get; set; }
        public int ErgazomenosId { get; set; }
        public string Onoma { get; set; }
        public string Eponimo { get; set; }

        public string OnomaPatros { get; set; }

        public string Afm { get; set; }

        public string Amka{ get; set; }

    }
}

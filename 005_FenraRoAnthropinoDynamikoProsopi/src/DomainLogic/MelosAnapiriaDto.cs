/*
 * Transfer object for MelosAnapiria, implementing IDikaiologitiko and IAnapiria, with a decimal
 * PosostoAnapirias, a nullable Eos, a CanVioporisti flag and Scholia.
 */
using System;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType("MelosAnapiria")]
    public class MelosAnapiriaDto : EntityDto<int>, IDikaiologitiko, IAnapiria
    {
        public int MelosId { get; set; }
        public string Perigrafi { get; set; }
        public decimal PosostoAnapirias { get; set; }
        public string ApofasiYgeionomikis { get; set; }
        public DateTime? Eos { get; set; }
        /// <summary>
        /// Both dates default to the local DateTime.Now at creation, time of day included.
        /// </summary>
        public DateTime ImerominiaApoktisis { get; set; } = DateTime.Now;
        public DateTime ImerominiaKatathesis { get; set; } = DateTime.Now;
        public bool CanVioporisti { get; set; }
        public string Scholia { get; set; }
        public DateTime? ImerominiaAnagnorisis { get; set; }
    }
}

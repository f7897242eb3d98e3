/*
 * Transfer object for ErgazomenosAnapiria, implementing IDikaiologitiko and IAnapiria. The list
 * subclass inherits every field and adds four Ergazomenos name and Afm strings for display.
 */
using System;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType("ErgazomenosAnapiria")]
    public class ErgazomenosAnapiriaDto : EntityDto<int>, IDikaiologitiko, IAnapiria
    {
        public int ErgazomenosId { get; set; }
        public string Perigrafi { get; set; }
        public int StoicheiaProsopouID { get; set; }
        public decimal PosostoAnapirias { get; set; }
        public string ApofasiYgeionomikis { get; set; }
        /// <summary>
        /// Nullable, so no end date can be left as null.
        /// </summary>
        public DateTime? Eos { get; set; }
        /// <summary>
        /// These non-nullable dates fall back to DateTime.MinValue when unset, unlike
        /// MelosAnapiriaDto, which defaults them to DateTime.Now.
        /// </summary>
        public DateTime ImerominiaApoktisis { get; set; }
        public DateTime ImerominiaKatathesis { get; set; }
        public DateTime? ImerominiaAnagnorisis { get; set; }
    }
    public class ErgazomenosAnapiriaListDto : ErgazomenosAnapiriaDto
    {
        public string ErgazomenosOnoma { get; set; }
        public string ErgazomenosEponimo { get; set; }
        public string ErgazomenosOnomaPatros { get; set; }
        public string ErgazomenosAfm { get; set; }
    }
}

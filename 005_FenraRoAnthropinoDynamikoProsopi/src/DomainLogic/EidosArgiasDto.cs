/*
 * Transfer object for EidosArgias. Perigrafi is marked Required for DataAnnotations validation,
 * while Imera, Minas and ImeresApoPascha are nullable and may be left unset.
 */
using System.ComponentModel.DataAnnotations;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType("EidosArgias")]
    public class EidosArgiasDto : EntityDto<int>
    {
        [Required] public string Perigrafi { get; set; }
        public TyposArgias TyposArgias { get; set; }

        /// <summary>
        /// A byte holds 0 to 255, and the short below allows negative offsets.
        /// </summary>
        public byte? Imera { get; set; }
        public byte? Minas { get; set; }
        public short? ImeresApoPascha { get; set; }
    }
}

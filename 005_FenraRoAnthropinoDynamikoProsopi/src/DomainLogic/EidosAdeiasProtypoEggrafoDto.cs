/*
 * Transfer object for EidosAdeiasProtypoEggrafo. It links an EidosAdeias and an EidosEggrafou by
 * id and adds instructions, a Ypoxreotiko flag and a stored file's DmsId, mime type and name.
 */
using System;
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType("EidosAdeiasProtypoEggrafo")]
    public class EidosAdeiasProtypoEggrafoDto : EntityDto<int>
    {
        public string Perigrafi { get; set; }
        public int EidosAdeiasId { get; set; }
        public int EidosEggrafouId { get; set; }
        public string OdigiesSymplirosis { get; set; }
        public bool Ypoxreotiko { get; set; }
        public Guid DmsId { get; set; }
        public string MimeType { get; set; }
        public string DocumentName { get; set; }
    }
}

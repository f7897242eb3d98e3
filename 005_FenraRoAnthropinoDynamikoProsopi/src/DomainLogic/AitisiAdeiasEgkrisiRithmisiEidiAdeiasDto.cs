/*
 * Links one AitisiAdeiasEgkrisiRithmisi, by its id, to an optional leave type id and description,
 * with a nullable Guid UniqueId.
 */
using System;
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType("AitisiAdeiasEgkrisiRithmisiEidiAdeias")]
    public class AitisiAdeiasEgkrisiRithmisiEidiAdeiasDto: EntityDto<int>
    {
        public Guid? UniqueId { get; set; }
        public int AitisiAdeiasEgkrisiRithmisiId { get; set; }
        public int? AforaEidosAdeiasId { get; set; }
        public string? AforaEidosAdeiasPerigrafi { get; set; }
    }
}

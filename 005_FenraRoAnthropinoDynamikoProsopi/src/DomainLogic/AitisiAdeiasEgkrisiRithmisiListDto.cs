/*
 * Holds one AitisiAdeiasEgkrisiRithmisi row: a description, its SeiraEgkrisis order, a
 * TroposEgkriseonAitiseonAdeion mode, an optional ThesiId and MonadaPouEgkrineiId with their
 * descriptions, and several flags.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    [EntityType("AitisiAdeiasEgkrisiRithmisi")]
    public class AitisiAdeiasEgkrisiRithmisiListDto : EntityDto<int>, IAitisiAdeiasEgkrisiRithmisi
    {
        public  string? Perigrafi { get; set; }
        public bool NaPetaeiSfalmaAnDenEntopisiEgriti { get; set; }
        public bool EinaiProkathorismeno { get; set; }
        public bool AforaAnarrotikes { get; set; }
        /// <summary>
        /// A new row starts active, and the mode below starts as AmesosProistamenos, unless a
        /// caller sets otherwise.
        /// </summary>
        public bool Energo { get; set; } = true;
        public int SeiraEgkrisis { get; set; }
        public TroposEgkriseonAitiseonAdeion TroposEgkriseonAitiseonAdeion { get; set; } = TroposEgkriseonAitiseonAdeion.AmesosProistamenos;
        public int? ThesiId { get; set; }
        public string? ThesiPerigrafi { get; set; }
        public int? MonadaPouEgkrineiId { get; set; }
        public string? MonadaPouEgkrineiPerigrafi { get; set; }
    }
}

/*
 * Contract of five read-write properties; ThesiId and MonadaPouEgkrineiId are nullable, so an
 * implementation may leave either without a value, while SeiraEgkrisis is a plain int.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

public interface IAitisiAdeiasEgkrisiRithmisi
{
    bool EinaiProkathorismeno { get; set; }
    int SeiraEgkrisis { get; set; }
    TroposEgkriseonAitiseonAdeion TroposEgkriseonAitiseonAdeion { get; set; }
    int? ThesiId { get; set; }
    int? MonadaPouEgkrineiId { get; set; }
}

/*
 * Data transfer type registered by name through EntityType and keyed by an int id from EntityDto.
 * It carries two strings and an enum.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

/// <summary>
/// Αφορά στην εγγραφή : "ServiceDataModel/ProelefsiMetavolis"
/// </summary>
[EntityType($"ProelefsiMetavolis")]
public class ProelefsiMetavolisDto : EntityDto<int>
{
    public string KodikosTaldevel { get; set; }

    public string Perigrafi { get; set; }

    public EidosMetavolis EidiMetavolisPouAfora { get; set; }
}

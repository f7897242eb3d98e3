using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

/// <summary>
/// The report form of the leave-requests list: its filters, as the list's subset request holds them.
/// </summary>
public class AitiseisAdeionListFormRequest : ErgazomenosFormRequest
{
}

/*
 * Same shape as StoicheiaSymvasisDto; SymvasiMeStoicheiaReport uses it for its StoicheiaSymvasis
 * collection.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

public class StoicheiaSymvasisReport : StoicheiaSymvasisDto
{
}

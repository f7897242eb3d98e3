/*
 * Returns an ISenarioKodikouProvider for a scenario kind, optionally bound to an entity id passed
 * as object.
 */
using FenraRo.Finance.GenikhLogistikh.Core.Enums;

namespace FenraRo.Finance.GenikhLogistikh.Core;

public interface ISenarioKodikouProviderFactory
{
    Task<ISenarioKodikouProvider> GetProviderAsync(EidosSenariouXrisisKodikon troposEyresis, object entityID);

    Task<ISenarioKodikouProvider> GetProviderAsync(EidosSenariouXrisisKodikon troposEyresis);
}

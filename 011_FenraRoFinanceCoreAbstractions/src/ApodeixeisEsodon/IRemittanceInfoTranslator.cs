/*
 * Extends IConnectedAppService with TranslateAsync, which takes a RemittanceInfoTranslationRequest
 * and returns a list of RemittanceInfoTranslation results.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon;

public interface IRemittanceInfoTranslator : IConnectedAppService
{
    public Task<IList<RemittanceInfoTranslation>> TranslateAsync(RemittanceInfoTranslationRequest request);
}

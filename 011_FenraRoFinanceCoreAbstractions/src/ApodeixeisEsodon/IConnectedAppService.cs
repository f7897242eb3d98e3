/*
 * Asynchronous contract to notify about a receipt, merge one Ofeiletis id into another (source
 * into target) and ask whether one can be deleted.
 */
using System.Threading.Tasks;
using FenraRo.Core.Models.Http;
using FenraRo.Finance.Core.Abstractions.Ofeiletes;

namespace FenraRo.Finance.Core.Abstractions.ApodeixeisEsodon;

public interface IConnectedAppService
{
    Task NotifyApodeixhAsync(NotifyApodeixhRequest request);

    Task<Response> OfeiletisMergeTo(long sourceOfeilId, long targetOfeilId);

    Task<OfeiletisCanDeleteResponse> OfeiletisCanDelete(long ofeilId);
}

/*
 * Declares asynchronous lookups, where three take a GetAntistoixiseisParams and return one value,
 * two of them nullable, and three take no input and return sequences of long codes.
 */
using FenraRo.Finance.myDATA.Core.DTOs;

namespace FenraRo.Finance.myDATA.Core.Repositories
{
    public interface IMyDataRepository
    {
        Task<ushort?> GetVatExcemptionCategory(GetAntistoixiseisParams @params);
        Task<string> GetClassificationType(GetAntistoixiseisParams @params);
        Task<string?> GetClassificationCategory(GetAntistoixiseisParams @params);
        Task<IEnumerable<long>> GetKAEpanavevaiosis();
        Task<IEnumerable<long>> GetExairoumenoiKaEsodon();
        Task<IEnumerable<long>> GetExairoumenoiKaExodon();
    }
}

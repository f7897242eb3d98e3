/*
 * Declares the data-access contract for ApodeixhEsodon records, their ApodeixhEsodonEggrafh
 * entries, the SeiraApodeixhsEsodon series and the EtosSynergasia years. Many lookups come as a
 * synchronous method paired with a Task-returning Async twin, so an implementation should keep
 * each pair returning the same data. Write methods such as UpdateApodeixhAsync and SetAkyrhAsync
 * take a saveChanges flag, which lets the caller decide whether that call persists.
 */
using FenraRo.Finance.Core.Models;
using FenraRo.Finance.Revenue.Core.Models;
using FenraRo.Finance.Revenue.Core.Models.Views;

using Microsoft.Data.SqlClient;

using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenraRo.Finance.Revenue.Core.Repositories;
public interface IApodeixeisEsodonRepository
{
    IList<SeiraApodeixhsEsodon> GetSeires();
    Task<IList<SeiraApodeixhsEsodon>> GetSeiresAsync();
    /// <summary>
    /// When skipAkyromenes is omitted it defaults to false; rows are selected by the EidosXreosis
    /// code together with the xreoseisIds list.
    /// </summary>
    Task<IList<GetApodeixeisEggrafesByEidosKaiXreosiIdsResult>> GetApodeixeisEggrafesByEidosKaiXreosiIds(short EidosXreosis, IList<long> xreoseisIds, bool skipAkyromenes = false);
    SeiraApodeixhsEsodon GetSeira(int id);
    Task<ApodeixhEsodon> GetAkyrotikoAsync(int id);
    Task<SeiraApodeixhsEsodon> GetSeiraAsync(int id);
    EtosSynergasia GetEtos(int id);
    Task<EtosSynergasia> GetEtosAsync(int id);
    List<OikothenForApodeiksiSearchSp> GetEggrafesOikothenGiaEispraxi(int etosId, long ofeilethsId);
    List<XreoseisKatalogonForEispraxhSelectSp> GetEggrafesKatalogouGiaEispraxi(int etosId, long ofeilethsId);
    /// <summary>
    /// Both seiraid and apodeixhId are nullable, so either can be passed as null; the result is a
    /// long in both this and the async variant.
    /// </summary>
    long GetMaxAA(int etosId, int? seiraid, int? apodeixhId);
    Task<long> GetMaxAAAsync(int etosId, int? seiraid, int? apodeixhId);
    IList<ApodeixhEsodon> SearchByAfm(string afm);
    Task<IList<ApodeixhEsodon>> SearchByAfmAsync(string afm);
    ApodeixhEsodon GetApodeixhById(int id);
    ApodeixhEsodonEggrafh GetApodeixhEggrafhById(int id);
    Task<ApodeixhEsodon> GetApodeixhByIdAsync(int id);
    Task<ApodeixhEsodon> GetApodeixhByIdWithTrackingAsync(int id);
    Task<ICollection<ApodeixhEsodon>> GetApodeixeisByIdsAsync(int[] ids);
    Task<ICollection<ApodeixhEsodon>> GetApodeixhByEggrafesIdsAsync(IList<int> ids);
    Task<bool> IsApodeixhEgkyriAsync(int id);
    Task<int> CreateApodeixhAsync(ApodeixhEsodon apodeixh);
    /// <summary>
    /// Unlike the single-argument overload, this one also takes an Action named onBeforeSave for
    /// the implementation to call.
    /// </summary>
    Task<int> CreateApodeixhAsync(ApodeixhEsodon apodeixh, Action onBeforeSave);
    Task UpdateApodeixhAsync(ApodeixhEsodon apodeixh, bool saveChanges);
    Task SetAkyrhAsync(int id, bool meAkyrotiko, string aitiologiaAkyrosis, bool saveChanges);
    Task SetGrammatioIdToApodeixeis(List<int> apodeixhIds, long grammatioId);
    Task DeleteEispraksiDiakanonismosDetailsAsync(int apodeixhId);
    Task DeleteAutoCreatedDiagrafesParagrafesEggrafesAsync(int apodeixhId);
    void DeleteEggrafes(int apodeixhId);
    void DeleteApodeixhById(int id);
    void DeleteEggrafh(int id);
    /// <summary>
    /// The PDF content is kept as a raw byte array per receipt id; UpdatePdfAsync writes the same
    /// content this method reads back.
    /// </summary>
    Task<byte[]> GetPdfContentAsync(int apodeixhId);
    Task UpdatePdfAsync(int id, byte[] buff);
    /// <summary>
    /// The mark parameter is a nullable long, so null can be passed for it while uid and qrUrl are
    /// still supplied.
    /// </summary>
    Task UpdateMyDATAFields(int id, long? mark, string uid, string qrUrl);
    Task<bool> ApodeixhInSentTriplotipoToMyDATA(int id);
    Task<bool> DiasTxnIdExists(string transactionId);
}

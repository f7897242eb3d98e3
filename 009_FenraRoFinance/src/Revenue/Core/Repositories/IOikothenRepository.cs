/*
 * Declares data access for Oikothen documents and their OikothenEggrafh entries. It covers search
 * by afm or id, insert and save, linking to and unlinking from apodeixh ids, aa numbering per
 * year, series, tmima and ypiresia, deletion, and filling printing datasets. Many members are
 * sync/async pairs, and SaveEntityAsync persists entity changes separately.
 */
using FenraRo.Finance.Revenue.Core.Datasets.Printing.Oikothen;
using FenraRo.Finance.Revenue.Core.Models;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenraRo.Finance.Revenue.Core.Repositories;

public interface IOikothenRepository
{
    IList<Oikothen> SearchByAfm(string afm);
    Oikothen GetById(long id);

    long InsertOikothen(Oikothen oikothen);

    Task<IList<Oikothen>> SearchByAfmAsync(string afm);
    Task<Oikothen> GetByIdAsync(long id);

    Task<long> SaveOikothenAsync(Oikothen oikothen);

    /// <summary>
    /// SetApodeixhId and SetApoApodeixhId set two different links and each returns a bool. The
    /// Clear methods below undo them by apodeixhId rather than by oikothenId.
    /// </summary>
    bool SetApodeixhId(long oikothenId, int apodeixhId);
    Task<bool> SetApodeixhIdAsync(long oikothenId, int apodeixhId);

    bool SetApoApodeixhId(long oikothenId, int apodeixhId);
    Task<bool> SetApoApodeixhIdAsync(long oikothenId, int apodeixhId);

    Task ClearApodeixhIdAsync(int apodeixhId);
    Task ClearApoApodeixhIdAsync(int apodeixhId);
    /// <summary>
    /// When omitted, seiraid and oikothenid default to null, so a call with only etosId is valid.
    /// </summary>
    long GetMaxAA(int etosId, int? seiraid = null, long? oikothenid = null);
    Task<long> GetMaxAA_Async(int etosId, int? seiraid = null, long? oikothenid = null);

    Task<DateTime> GetMaxHmerominiaEkdosisAsync(int etosId, int seiraid);
    Task ResetOikothenAA(Oikothen Entity);

    OikothenEggrafh GetEggrafiById(long id);

    Task<OikothenEggrafh> GetEggrafiByIdAsync(long id);
    Task<List<OikothenEggrafh>> GetEggrafesByIdsAsync(List<long> ids);
    Task<List<long>> GetOikothenIdsFromEggrafesIdsAsync(List<long> oikothenEggrafesIds);
    Task<List<Oikothen>> GethByApoApodeixhIdAsync(int apoApodeixhId);
    /// <summary>
    /// One overload deletes by a single long id and one by a list of ids; the synchronous Delete
    /// takes the Oikothen entity itself.
    /// </summary>
    Task DeleteAsync(long id);
    Task DeleteAsync(IList<long> ids);

    void Delete(Oikothen oikothen);
    Task<List<Oikothen>> GetByIdsAsync(IList<long> ids);
    Task<Oikothen> GetEntityByIdAsync(long id);
    /// <summary>
    /// Next numbers are per tmimaId or ypiresiaId within one etos, and both return int, while the
    /// Oikothen aa methods return long.
    /// </summary>
    Task<int> GetNextTmimaAaAsync(int tmimaId, int etos);
    Task<int> GetNextYpiresiaAaAsync(int ypiresiaId, int etos);
    Task<bool> IsOikothenEgkyroAsync(long id);
    Task<List<SeiraOikothen>> GetSeiresAsync();
    Task<long> GetMaxAaBySeiraIdAsync(int etosId, int seiraId);
    /// <summary>
    /// Both Fill methods write into the dataset the caller passes in and return nothing. In the
    /// list version, ekdotesIds is a single string, and the nullable filters can be left null.
    /// </summary>
    void FillOikothenDataset(int oikothenId, PrintEsodaDataset ds);
    void FillOikothenListDataset(int etosId, DateTime apo, DateTime eos, int? seiraId, bool? hasApodeixh, string ekdotesIds, int? aaApo, int? aaEos, PrintOikothenDataset ds);
    /// <summary>
    /// Takes no argument, so it saves whatever entity changes earlier calls left pending.
    /// </summary>
    Task SaveEntityAsync();
    Task<SeiraOikothen> GetSeiraAsync(int id);

    Task<IList<Oikothen>> SearchByOfeilethsId(long ofeilethsId, int etosId);
}

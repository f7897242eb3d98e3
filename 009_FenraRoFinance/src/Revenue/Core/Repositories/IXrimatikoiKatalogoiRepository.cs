/*
 * Declares storage for XrimatikosKatalogos headers, their XrimatikosKatalogosEggrafh records and
 * Dosi records, grouped into query, rules and requirements, deletion and operation regions. Reads
 * come in synchronous and asynchronous pairs and in single-id and id-list forms, and some take a
 * tracking flag. The rules region returns decimal totals, bool checks and amount lists over lists
 * of ids. Info reads take XkeInfoSearchParams, with one variant that reads from a snapshot.
 * Several nea xrhsh members return dictionaries keyed by long id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi;
using FenraRo.Finance.Revenue.Core.Events;
using FenraRo.Finance.Revenue.Core.Models;
using FenraRo.Finance.Revenue.Core.Models.DbViews;

namespace FenraRo.Finance.Revenue.Core.Repositories;

public interface IXrimatikoiKatalogoiRepository
{
    #region Query methods

    XrimatikosKatalogos SearchXrimatikosKatalogosById(long id);
    Task<XrimatikosKatalogos> SearchXrimatikosKatalogosByIdAsync(long id);
    Task<Dosi> GetDosiByIdAsync(long id);
    XrimatikosKatalogos SearchXrimatikosKatalogosWithEggrafesById(long id);
    Task<XrimatikosKatalogos> SearchXrimatikosKatalogosWithEggrafesByIdAsync(long id);
    Task<IList<XrimatikosKatalogos>> SearchXrimatikoiKatalogoiWithEggrafesByIdsAsync(IList<long> ids);
    /// <summary>
    /// Adds optional paging through skip and length, plus a nullable includeDetails flag, to the
    /// list-only overload above.
    /// </summary>
    Task<IList<XrimatikosKatalogos>> SearchXrimatikoiKatalogoiWithEggrafesByIdsAsync(IList<long> ids, int? skip,
        int? length, bool? includeDetails);
    Task<XrimatikosKatalogosEggrafh> SearchXrimatikosKatalogosEggrafhByIdAsync(long id, bool withTracking);
    XrimatikosKatalogosEggrafh SearchXrimatikosKatalogosEggrafhById(long id);
    Task<XrimatikosKatalogosEggrafh> SearchXrimatikosKatalogosEggrafhByIdAsync(long id);
    Task<IEnumerable<XrimatikosKatalogosEggrafh>> SearchXrimatikosKatalogosEggrafesByIdsAsync(IEnumerable<long> ids);
    /// <summary>
    /// Overload with an explicit withTracking choice, which the overload above omits.
    /// </summary>
    Task<IEnumerable<XrimatikosKatalogosEggrafh>> SearchXrimatikosKatalogosEggrafesByIdsAsync(IEnumerable<long> ids, bool withTracking);
    IEnumerable<XrimatikosKatalogosEggrafh> SearchXrimatikosKatalogosEggrafhByKatalogosId(long xrimatikosKatalogosId);
    Task<IEnumerable<XrimatikosKatalogosEggrafh>> SearchXrimatikosKatalogosEggrafhByKatalogosIdAsync(long xrimatikosKatalogosId);
    Task<XrimatikosKatalogos> CreateXrimatikosKatalogosAsync(XrimatikosKatalogos xrimatikosKatalogos);
    Task<IEnumerable<XrimatikosKatalogosEggrafhInfo>> GetXrimatikosKatalogosEggrafesInfoAsync(XkeInfoSearchParams spParams);
    Task<IEnumerable<XrimatikosKatalogosDoseisInfo>> GetXrimatikosKatalogosDoseisInfoAsync(XkeInfoSearchParams spParams);
    /// <summary>
    /// Takes the same XkeInfoSearchParams as GetXrimatikosKatalogosEggrafesInfoAsync but reads from
    /// a snapshot.
    /// </summary>
    Task<IEnumerable<XrimatikosKatalogosEggrafhInfo>> GetXrimatikosKatalogosEggrafesInfoFromSnapshotAsync(XkeInfoSearchParams spParams);
    Task<IList<int>> FindDistinctXriseisAsync(XrimatikosKatalogosEggrafhInfoSearchParamsDto paramsDto);
    Task<IList<int>> FindDistinctXriseisDosewnAsync(XrimatikosKatalogosDoseisInfoSearchParamsDto paramsDto);
    Task<XrimatikosKatalogosEggrafh> SearchXrimatikosKatalogosEggrafhByAnagnoristikoAsync(string anagnoristiko, int etosid);
    /// <summary>
    /// Takes the same request and etosId as the count method below.
    /// </summary>
    Task<IList<XrimatikosKatalogos>> SearchXrimatikoiKatalogoiByTelosTagAsync(SearchXrimatikoiKatalogoiByTelosTagRequest request, int etosId);
    Task<int> CountXrimatikoiKatalogoiByTelosTagAsync(SearchXrimatikoiKatalogoiByTelosTagRequest request, int etosId);

    #endregion

    #region Rules and Requirements

    Task<decimal> GetSinolikoEispragmenoXKsAsync(IList<long> xkIds);
    Task<decimal> GetSinolikesDiagrafesXKsAsync(IList<long> xKIds);
    Task<bool> XKsHavRythmiseisAsync(IList<long> xKIds);
    Task<bool> AneispraktoOikothenExistAsync(IList<long> xKIds, int etosId);
    Task<IList<PosaProsVevaiosi>> GetPosaProsVevaiosiAsync(IList<long> xkIds);
    /// <summary>
    /// ofeiletisId is nullable and xkeIds is a list, so a single call covers many records within
    /// one etosId.
    /// </summary>
    Task<IList<PosaXkeProsDiagrafi>> GetPosaProsDiagrafiAsync(int etosId, long? ofeiletisId, IList<long> xkeIds);

    #endregion

    Task<IDictionary<long, XrimatikosKatalogosEggrafesNeaXrhshInfoDto>> GetXrimatikosKatalogosEggrafesNeaXrhshInfoAsync(IList<long> xkeIds);

    /// <summary>
    /// Takes the same skip, length and includeDetails options as the paged id-list search, plus
    /// kaids and an etosId.
    /// </summary>
    Task<IList<XrimatikosKatalogos>> GetMiVevaiomenousKatalogous(int? skip, int? length, bool? includeDetails, IList<long> kaids, int etosId);
    Task<IEnumerable<XrimatikosKatalogosEggrafh>> GetMiVevaiomenesEggrafesByOfeilethsIdAsync(long ofeilethsId, int etosId);

    #region Deletion methods
    /// <summary>
    /// Deletion works on loaded entities rather than ids, and only the single-eggrafh delete
    /// reports a bool.
    /// </summary>
    Task DeleteXksAsync(IList<XrimatikosKatalogos> xks);
    Task DeleteXkAsync(XrimatikosKatalogos xk);
    Task<bool> DeleteXrimatikosKatalogosEggrafhAsync(XrimatikosKatalogosEggrafh xke);
    Task DeleteXkEggrafesAsync(IList<XrimatikosKatalogosEggrafh> xkeList);
    #endregion

    #region Operation methods
    /// <summary>
    /// Adds one eggrafh under the given xkId and reports the outcome as a bool.
    /// </summary>
    Task<bool> AddXrimatikosKatalogosEggrafhAsync(long xkId, XrimatikosKatalogosEggrafh xke);
    Task<OikothenEggrafh> GetOikothenEggrafhByMiVevaiomeniEggrafiKatalogouAsync(long xkeId);
    Task<Dosi> GetDosiByXkeIdAsync(long xkeId);
    Task<bool> IsXrimatikosKatalogosSeDoseisAsync(XrimatikosKatalogos xk);
    Task<bool> IsXkEggrafhSeOikothenByXkIdAsync(XrimatikosKatalogos xk);
    Task<IDictionary<long, XrimatikosKatalogos>> GetXrimatikousKatalogousForNeaXrisiAsync(ICollection<long> xkIds);

    Task<IDictionary<long, DosiXrimatikouKatalogouNeaXrhshInfoDto>> GetDoseisXrimatikouKatalogouNeaXrhshInfoAsync(
        ICollection<long> dosiIds);
    Task<Dictionary<long, XrimatikosKatalogosEggrafesNeaXrhshInfoBaseDto>> GetXrimatikosKatalogosEggrafesBasicStoicheiaNeasXrhshsAsync(
        IList<long> searchParamsXkeIds);
    /// <summary>
    /// Takes a long-to-decimal dictionary named xkeDict and returns only a Task, so callers get no
    /// per-entry outcome.
    /// </summary>
    Task ReduceSinolikoPosoProsVevaiosi(IDictionary<long, decimal> xkeDict);
    
    /// <summary>
    /// Generic over T and keyed by xkeId, so each caller picks the DTO shape it reads.
    /// </summary>
    Task<T> GetDtoByXkeIdAsync<T>(long xkeId);
    #endregion
}

/// <summary>
/// Delegate for handlers that take one PraxhEidopitiriouEggrafhRowUpdatedEventArgs and return
/// nothing; it is declared at namespace level, outside the interface.
/// </summary>
public delegate void PraxhEidopitiriouEggrafhRowUpdatedEventEventHandler(PraxhEidopitiriouEggrafhRowUpdatedEventArgs args);

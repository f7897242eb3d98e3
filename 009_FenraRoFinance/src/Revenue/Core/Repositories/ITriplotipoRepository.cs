/*
 * Declares storage for Triplotipo documents and TriplotipoEggrafi records. It also lists and looks
 * up SeiraTriplotipou, AforaTriplotipou, EidosParastatikouEsodon and AitiologiaTriplotipou.
 * Records are created, read by one or many long ids, searched through TriplotipoSearchCriteria
 * with an optional etosId, and removed by id. Separate members set and check the MyDATA fields and
 * handle the akyrotiko lookup and AkyrosiAsync.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FenraRo.Finance.Revenue.Core.Models;
using FenraRo.Finance.Revenue.Core.Models.DbViews;

namespace FenraRo.Finance.Revenue.Core.Repositories
{
    public interface ITriplotipoRepository
    {
        Task CreateTriplotipoAsync(Triplotipo tripl);
        /// <summary>
        /// Takes mark, uid and qrUrl for one id and returns the resulting Triplotipo; mark is a
        /// nullable long.
        /// </summary>
        Task<Triplotipo> UpdateMyDATAFields(long id, long? mark, string uid, string qrUrl);
        Task<bool> HasSentApodeixeisOnMyDATA(long id);
        void DeleteTriplotipoEggrafh(long id);
        void DeleteTriplotipById(long value);
        TriplotipoEggrafi GetTriplotipoEggrafiById(long xreosiID);
        Task<Triplotipo> GetByIdAsync(long id);
        /// <summary>
        /// Overload that adds an explicit shouldTrack choice, which the single-argument form above
        /// leaves unspecified.
        /// </summary>
        Task<Triplotipo> GetByIdAsync(long id, bool shouldTrack);
        Task<IList<Triplotipo>> GetByIdsAsync(IList<long> ids);
        Task<int> GetMaxAA_Async(int currentEtosId, int seiraId, long? triplotipoId);
        Task<XrimatikosKatalogos> AddXrimatikosKatalogosAsync(Triplotipo tripl, long xkId);
        Task<IList<SeiraTriplotipou>> GetSeiresAsync();
        Task<SeiraTriplotipou> GetSeiraAsync(int id);
        Task<IList<AforaTriplotipou>> GetAforaListAsync();
        Task<AforaTriplotipou> GetAforaAsync(int id);
        Task<IList<EidosParastatikouEsodon>> GetEidiAsync();
        Task<EidosParastatikouEsodon> GetEidosAsync(int id);
        Task<AitiologiaTriplotipou> GetAitiologiaAsync(int id);
        Task<AitiologiaTriplotipou> GetAitiologiaByPerigrafiAsync(string perigrafi);
        Task<AitiologiaTriplotipou> CreateAitiologiaAsync(string perigrafi);
        Task<IList<AitiologiaTriplotipou>> GetAitiologiesAsync();
        Task<IList<TriplotipoEggrafiInfo>> Search(TriplotipoSearchCriteria criteria);
        Task<IList<TriplotipoEggrafiInfo>> Search(TriplotipoSearchCriteria criteria, int? etosId);
        Task<Triplotipo> GetAkyrotikoByTriplotipoIdAsync(long id);
        Task<TriplotipoGrammatioView> GetGrammatioByTriplotipoIdAsync(long id);
        Task<bool> AkyrosiAsync(Triplotipo entity);
        /// <summary>
        /// Generic over T, so each caller chooses the projected shape; the next member does the
        /// same for a whole Triplotipo.
        /// </summary>
        Task<T> GetTriplotipoEggrafiDtoById<T>(long triplotipoEggrafhId);
        Task<T> GetTriplotipoDtoById<T>(long triplotipoId);
    }
}

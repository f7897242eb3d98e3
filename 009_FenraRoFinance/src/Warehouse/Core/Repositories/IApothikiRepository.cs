/*
 * Declares read access to Apothiki, SimeioAnalosis and XorosApothikefsis rows, and by-id lookups
 * yield nullable results. Two decimal? queries give a product's quantity in one xoros for an
 * etosId.
 */
using FenraRo.Finance.Warehouse.Core.Models.Db;

namespace FenraRo.Finance.Warehouse.Core.Repositories {
    public interface IApothikiRepository {
        Task<IList<Apothiki>> GetApothikesAsync();
        Task<Apothiki?> GetApothikiByIdAsync(int id);
        Task<IList<EidosXorouApothikefsis>> GetEidoiXorouApothikefsisAsync();

        Task<IList<SimeioAnalosis>> GetSimeiaAnalosisAsync();
        Task<SimeioAnalosis?> GetSimeioAnalosisByIdAsync(int id);


        Task<IList<XorosApothikefsis>> GetXorousApothikefsisAsync();
        Task<XorosApothikefsis?> GetXorosApothikefsisByIdAsync(int id);
        Task<IList<XorosApothikefsis>> GetXorousApothikefsisByApothikiIdAsync(int apothikiId);
        Task<IList<XorosApothikefsis>> GetXorousXreosisApoxreosisAsync();
        /// <summary>
        /// Results are decimal?, so a caller must handle null as a separate case from zero.
        /// </summary>
        Task<decimal?> XorosApothikisGetCurrentPosotitaProiontosAsync(int etosId, int xorosId, int proionId);
        /// <summary>
        /// deltioId is nullable, so the value can be requested with or without naming a deltio.
        /// </summary>
        Task<decimal?> XorosApothikisGetYpoloipoProiontosByDeltioIdAsync(int etosId, int xorosId, int proionId, int? deltioId);
    }
}

/*
 * Declares storage for Prosfora records, with listing, search by ProsforaSearchCriteria, lookup by
 * id or diagonismosId, and create. It also offers two next-number queries, one per etosId and one
 * per diagonismosId. Update and delete here are synchronous, unlike the other members.
 */
using FenraRo.Finance.Supplies.Core.Models.Prosfores;
using FenraRo.Finance.Supplies.Core.Repositories.Criteria;

namespace FenraRo.Finance.Supplies.Core.Repositories;

public interface IProsforesRepository {
    Task<IList<Prosfora>> GetProsforesAsync();
    Task<IList<Prosfora>> GetProsforesByDiagonismosIdAsync(int diagonismosId);
    Task<IList<Prosfora>> SearchAsync(ProsforaSearchCriteria criteria);
    Task<Prosfora> CreateProsforaAsync(Prosfora entity);
    Task<int> GetNextAaAsync(int etosId);
    Task<int> GetNextAaProsforasDiagonsmouAsync(int diagonismosId);
    Prosfora UpdateProsfora(Prosfora prosfora, System.Collections.IList deleted);
    Task<Prosfora> GetProsforaByIdAsync(int id);
    Task<Prosfora> GetProsforaNoTrackingAsync(int id);
    void DeleteProsfora(int id);
}

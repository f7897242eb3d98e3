/*
 * Declares async storage for Diagonismos records and the lookup types attached to them. Searches
 * take a DiagonismoiSearchCriteria, while lookups take an int id. Writes return the stored entity.
 * Dikaiologitiko has its own create, read, update and delete members, so it can be managed apart
 * from any Diagonismos.
 */
using FenraRo.Finance.Supplies.Core.Models.Diagonismoi;
using FenraRo.Finance.Supplies.Core.Repositories.Criteria;

namespace FenraRo.Finance.Supplies.Core.Repositories;

public interface IDiagonismoiRepository {
    Task<IList<Diagonismos>> SearchAsync(DiagonismoiSearchCriteria criteria);
    Task<Diagonismos> CreateDiagonismosAsync(Diagonismos entity);
    /// <summary>
    /// Keyed only by etosId, so any number it returns is scoped to one etosId value.
    /// </summary>
    Task<int> GetNextAaAsync(int etosId);
    Task<IList<XaraktirismosEidousDiagonismou>> GetXaraktirismoiEidousDiagonismouAsync();
    Task<XaraktirismosEidousDiagonismou> GetXaraktirismosEidousDiagonismouByIdAsync(int id);
    /// <summary>
    /// The caller passes removed child items separately in a non-generic IList, so their element
    /// type is not checked at compile time.
    /// </summary>
    Task<Diagonismos> UpdateAsync(Diagonismos diagonismos, System.Collections.IList deleted);
    Task<Diagonismos> GetDiagonismosAsync(int id);
    Task<Diagonismos> GetDiagonismosNoTrackingAsync(int id);
    Task DeleteAsync(int id);
    Task<IList<EidosDiagonismou>> GetEidiDiagonismouAsync();
    Task<IList<Dikaiologitiko>> GetDikaiologitika();
    Task<IList<TroposAksiologisis>> GetTropoiAksiologisis();
    Task<IList<TroposAnadeixisAnadoxou>> GetTropoiAnadeixisAnadoxou();
    Task<TroposAksiologisis> GetTroposAksiologisisAsync(int id);
    Task<TroposAnadeixisAnadoxou> GetTroposAnadeixisAnadoxouAsync(int id);
    Task<EidosDiagonismou> GetEidosDiagonismouAsync(int id);
    Task<Dikaiologitiko> GetDikaiologitiko(int id);
    Task<Dikaiologitiko> CreateDikaiologitikoAsync(Dikaiologitiko entity);
    Task<Dikaiologitiko> UpdateDikaiologitikoAsync(Dikaiologitiko entity);
    Task DeleteDikaiologitikoAsync(int id);

}

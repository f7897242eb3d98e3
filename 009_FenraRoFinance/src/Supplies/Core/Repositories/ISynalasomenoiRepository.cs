/*
 * Declares lookups of Synalasomenos by afm, kodikos, long id or a criteria object, and a count by
 * afm. It also has an awaitable fill of a PromitheutesDataset for one synalId and etosId.
 */
using FenraRo.Finance.Supplies.Core.Datasets.Printing.Promitheutes;
using FenraRo.Finance.Supplies.Core.Models;
using FenraRo.Finance.Supplies.Core.Repositories.Criteria;

namespace FenraRo.Finance.Supplies.Core.Repositories;

public interface ISynalasomenoiRepository {
    Task<IList<Synalasomenos>> SearchByAfmAsync(string afm);
    Task<IList<Synalasomenos>> SearchAsync(ThirdPartiesPromitheftesSearchCritiria input);
    Task<int> CountByAfmAsync(string afm);
    Task<IList<Synalasomenos>> SearchByKodikosAsync(string kodikos);
    /// <summary>
    /// Takes a long id, while the dataset fill takes an int synalId.
    /// </summary>
    Task<Synalasomenos> SearchByIdAsync(long id);

    Task FillVevaiosAmoivonEpixDrastAsync(PromitheutesDataset ds, int synalId, int currentEtosId);
}

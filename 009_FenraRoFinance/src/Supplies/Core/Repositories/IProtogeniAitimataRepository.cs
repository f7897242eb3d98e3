/*
 * Declares storage for aitimata kept as Diagonismos entities. It covers a date-range search with
 * nullable bounds, create, synchronous update and delete, and tracked and no-tracking lookups.
 * Numbering runs per etosId, and an attached file is read and written by id.
 */
using FenraRo.Finance.Supplies.Core.Datasets.Printing.ProtogenesAitima;
using FenraRo.Finance.Supplies.Core.Models;
using FenraRo.Finance.Supplies.Core.Models.Diagonismoi;

namespace FenraRo.Finance.Supplies.Core.Repositories;

public interface IProtogeniAitimataRepository {
    Task<IList<Diagonismos>> GetProtogeniAitimataAsync();
    Task<IList<Diagonismos>> SearchAsync(DateTime? from, DateTime? to);
    Task<Diagonismos> CreateProtogenesAitimaAsync(Diagonismos entity);
    Task<int> GetNextAaAsync(int etosId);
    Diagonismos UpdateProtogenesAitima(Diagonismos aitima, System.Collections.IList deleted);
    Task<Diagonismos> GetProtogenesAitimaAsync(int id);
    Task<Diagonismos> GetProtogenesAitimaNoTrackingAsync(int id);
    void DeleteProtogenesAitima(int id);
    Task<ProtogenesAitimaFile> GetAitimaFileAsync(int id);
    /// <summary>
    /// Stores the byte array with its fileName under id; GetAitimaFileAsync reads it back by the
    /// same id.
    /// </summary>
    Task SetAitimaFileAsync(int id, byte[] data, string fileName);
    /// <summary>
    /// Returns void, so it cannot be awaited; the passed dataset is filled in place.
    /// </summary>
    void FillDatasetAsync(ProtogenesAithmaDataset ds, int id, int etosId);
}

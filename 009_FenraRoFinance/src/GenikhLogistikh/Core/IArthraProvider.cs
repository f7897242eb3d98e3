/*
 * Builds and persists GenLog_Arthra articles for one EidosArthrou, kept in the settable Arthro
 * property. CreateArthroAsync, UpdateArthroAsync and DeleteArthroAsync take no arguments, so they
 * act on state set by an earlier LoadAsync or LoadArthroAsync call; bulk members work on
 * parastatika selected by ArthraMazikesEnimeroseisParameters.
 */
using FenraRo.Finance.Core.Enums;
using FenraRo.Finance.GenikhLogistikh.Core.Enums;
using FenraRo.Finance.GenikhLogistikh.Core.Models;

namespace FenraRo.Finance.GenikhLogistikh.Core;

public interface IArthraProvider
{
    EidosArthrou Eidos { get; }

    Task DeleteArthroAsync();

    Task<ArthroTransactionResult> BuildArthroAsync(GenLog_Arthra arthro);

    Task LoadArthroAsync(object sourceId);

    Task LoadAsync(object context);

    Task<ArthroTransactionResult> CreateArthroAsync();

    Task<ArthroTransactionResult> CreateOrUpdateAsync<T>(T context);

    Task<ArthroTransactionResult> CreateOrUpdateAsync<T>(T context, bool throwOnError);

    Task UpdateArthroAsync();

    GenLog_Arthra Arthro { get; set; }

    KAEnum KAProypolType { get; }

    IList<long> FindDistinctKAParastatikou();

    IList<IArthroSource> GetParastatika(ArthraMazikesEnimeroseisParameters inputParams);

    void DeleteArthra(ArthraMazikesEnimeroseisParameters inputParams);

    bool ExistsParastatiko();
}

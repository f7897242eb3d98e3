/*
 * Declares data access for Ofeileths records and their lookup tables (aitiologies, katigories,
 * tags), along with many queries that return only sets of long ids for ofeiletes meeting some
 * condition. Reads come by id, by afm or by kodikos, many as sync/async pairs. Several per-year
 * queries take an etosId and an optional ofeilethsId, which narrows the result to one ofeileths
 * when given. Merging and backup storage are also declared, and one method fills a printing
 * dataset.
 */
using FenraRo.Finance.Core.Abstractions.Ofeiletes;
using FenraRo.Finance.Core.Models;
using FenraRo.Finance.Revenue.Core.Datasets.Printing.XrimatikoiKatalogoi;
using FenraRo.Finance.Revenue.Core.Models;
using FenraRo.Finance.Revenue.Core.Models.Views;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Threading.Tasks;

namespace FenraRo.Finance.Revenue.Core.Repositories;

public interface IOfeiletesRepository
{
    Ofeileths SearchById(long id);
    IList<Ofeileths> SearchByAfm(string afm);
    Task<IList<Ofeileths>> SearchByAfmAsync(string afm);
    /// <summary>
    /// AfmExists and GetFirstOfAfmAsync sit beside SearchByAfmAsync, because an afm can match more
    /// than one Ofeileths, as the list return type shows.
    /// </summary>
    Task<bool> AfmExists(string afm);
    Task<Ofeileths> GetFirstOfAfmAsync(string afm);
    Task<Ofeileths> SearchByIdAsync(long id);
    Task<IList<Ofeileths>> SearchByIdsAsync(IList<long> ids);
    IList<Ofeileths> SearchByKodikos(string kodikos);
    Task<IList<Ofeileths>> SearchByKodikosAsync(string kodikos);

    /// <summary>
    /// Returns an OfeilethsDataHash for one ofeilethsId synchronously.
    /// </summary>
    OfeilethsDataHash GetCurrentDataHash(long ofeilethsId);
    Task<Ofeileths> CreateAsync(Ofeileths ofeilObj);
    Task<Ofeileths> UpdateAsync(Ofeileths ofeileths);

    Task<Ofeileths> DeleteAsync(long id);
        
    Task<IList<AitiologiaApenergopoihshsOfeileth>> GetAitiologiesApenergopoiisisAsync(); 
    Task<AitiologiaApenergopoihshsOfeileth> GetAitiologiaApenergopoiisisAsync(int id);
    Task<IList<KatigoriaOfeileti>> GetKatigoriesAsync();
    Task<KatigoriaOfeileti> GetKatigoriaAsync(int id);

    string GetNextKodikoOfeileth();
    /// <summary>
    /// These two methods map in opposite directions, one from afm strings and one from long ids,
    /// and both return AfmIdMapping pairs.
    /// </summary>
    Task<IList<AfmIdMapping>> GetOfeiletesIdsByAfmAsync(List<string> afms);
    Task<IList<AfmIdMapping>> GetOfeiletesAfmsByIdsAsync(List<long> ids);
    Task<IList<long>> FetchNotExistingOfeiletesIdsAsync(FetchNotExistingOfeiletesIdsRequest req);

    Task<IList<OfeilethsSearchItem>> SearchAsync(OfeilethsSearchRequest request, int etosId);
    Task<ICollection<long>> GetMissingOfeiletesByIdsAsync(ICollection<long> ids);
    /// <summary>
    /// When ofeilethsId is omitted it defaults to null.
    /// </summary>
    Task<ICollection<TagDefinition>> GetTagsAsync(long? ofeilethsId = null);
    Task<ICollection<long>> GetOfeiletesIdByMeYpoloipoDiakanonismouAsync();
    Task<ICollection<long>> GetOfeiletesIdByMeEnergiPagiaEntoliAsync();
    Task<ICollection<long>> GetOfeiletesIdsGiaSimpsifismoAsync(int etosId);
    Task<ICollection<long>> GetOfeiletesIdByDiasRemittanceInfoAsync(string remittanceInfo);
    Task<ICollection<long>> GetOfeiletesIdMeForologikiDesmeusiAsync();
    Task<ICollection<long>> GetOfeiletesIdsMePraxiAsync(int? arithmosPraxhs = null);

    /// <summary>
    /// In this and the following per-year queries, ofeilethsId defaults to null; passing it narrows
    /// the result to that ofeileths.
    /// </summary>
    Task<ICollection<long>> GetOfeiletesIdsMeDesmeysiKinitonAsync(int etosId, long? ofeilethsId = null);
    Task<ICollection<long>> GetOfeiletesIdsMeDesmeysiAkinitonAsync(int etosId, long? ofeilethsId = null);
    Task<ICollection<long>> GetOfeiletesIdsMeMetroEispraxhsSeOfeilesEtairiasAsync();

    Task<ICollection<MetraEispraxisTrexonYpoloipoDesmefseonOfeileth>> GetYpoloipaOfeiletonApoDesmeysisMetronEispraxhsAsync(int etosId, long? ofeilethsId = null);

    Task<ICollection<YpoloipoOfeileth>> GetYpoloipaLixiprothesmonXreoseonOfeiletonAsync(int etosId, long? ofeilethsId = null);

    Task<ICollection<YpoloipoOfeileth>> GetYpoloipaBebaiomenonXreoseonOfeiletonAsync(int etosId, long? ofeilethsId = null);
    
    /// <summary>
    /// IDs of ofeiletes and of entries arrive as single strings, not lists. The results are written
    /// into the caller's XrimatikosKatalogosDataset, since the method returns nothing.
    /// </summary>
    void FillDatasetForAtomikiEidopoiisi(string IDsOfeileton, string IDsEggrafon, bool Lixhprothesmes, bool MeProsafksisi, decimal SinolikoPosoApo, bool Bebaiomenes, bool MhBebaiomenes, DateTime HmEktyposis, DateTime? HmLixisApo, DateTime? HmLixisEos, decimal PosoOfeilisApo, int etosId, XrimatikosKatalogosDataset ds);

    /// <summary>
    /// Column information comes back as string pairs in Tuple form.
    /// </summary>
    Task<List<Tuple<string, string>>> GetOfeiletesColumnsAsync();


    /// <summary>
    /// The ids in ids are merged into destId. Apart from the returned Guid, per-id outcomes can
    /// only come back through the successful and failed lists the caller supplies, with failed
    /// carrying a string beside each id.
    /// </summary>
    Task<Guid> MergeAsync(IList<long> ids, long destId, IList<long> successful, IList<Tuple<long, string>> failed);
    /// <summary>
    /// The tranID parameter has the same Guid type that MergeAsync returns.
    /// </summary>
    Task UpdateOfeiletesBackupInfo(long srcId, Guid tranID, string xmlInfo);
}

/*
 * Declares storage for PraxhEidopitiriou headers and their PraxhEidopitiriouEggrafh rows, plus
 * reads that fill printing datasets for one or many ofeilethsId values. The synchronous members
 * work with DataTable, IDbConnection and IDbTransaction. The rmtInf lookups, the last-notice
 * queries and the send-result save are asynchronous. Batch row updates need a connection and a
 * transaction: CreateTransaction supplies them as its return value and out parameter, and the
 * caller then passes both to UpdateRows.
 */
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using FenraRo.Finance.Core.Abstractions.PraxeisEidopoiisis;
using FenraRo.Finance.Revenue.Core.Datasets.Printing.Diakanonismoi;
using FenraRo.Finance.Revenue.Core.Datasets.Printing.XrimatikoiKatalogoi;
using FenraRo.Finance.Revenue.Core.Events;
using FenraRo.Finance.Revenue.Core.Models;

namespace FenraRo.Finance.Revenue.Core.Repositories;

public interface IPraxhEidopitiriouRepository
{
    int GetPersistedMaxAATrapezas();
    bool IsBankNotificationEnabled();
    IList<string> GetPraxeisEidopitiriouEggrafesTypeColumns();
    void DeleteAllEggrafes(int praxhID);
    void UpdatePraxhEidopitiriouEggrafh(PraxhEidopitiriouEggrafh r);
    void UpdatePraxhEidopitiriou(PraxhEidopitiriou praxh);
    /// <summary>
    /// Expects the connection and transaction pair from CreateTransaction, together with a batchId,
    /// and a dictionary that maps Guid keys to PraxhEidopitiriouEggrafh objects.
    /// </summary>
    void UpdateRows(DataTable dtUpdate, Dictionary<System.Guid, PraxhEidopitiriouEggrafh> dict, IDbConnection conn, IDbTransaction tran, int batchId);
    IList<long> getOfeiletesByXkeIds(IList<long> xkeIds);
    void FillFromSnapshot(DataTable table, System.Guid snapshotId, System.Guid? filterId);
    PraxhEidopitiriou GetById(int praxhId);
    PraxhEidopitiriou GetAsNotTrackingById(int praxhId);
    void UpdateSympsifismosApodeixhEggrafiID(int peeId, int? apodeixhEggrafiID);
    void UpdateOristikopoiimeno(int praxhId, bool isOristikopoiimeno);
    long? FindOfeilethsIdByMandateId(string mndtId);
    Task<YpoloipoXreosis> GetYpoloipoRemittanceInfoAsync(string rmtInf);
    void FillEidopoiitirio(XrimatikosKatalogosDataset ds, int praxhId, long ofeilethsId, int currentEtosId);
    /// <summary>
    /// Overload that takes a list of ofeilethsId values instead of a single one.
    /// </summary>
    void FillEidopoiitirio(XrimatikosKatalogosDataset ds, int praxhId, IList<long> ofeilethsIds, int currentEtosId);
    Task<PraxhEidopitiriou> GetLastEidopoiitirioAsync(long ofeilethsId);
    Task<IList<PraxhEidopitiriouEggrafh>> GetLastEidopoiitirioWithRmtInfAsync(long ofeilethsId);
    void FillTrexousesXreoseis(XrimatikosKatalogosDataset ds, long ofeilethsId, int etosId);
    void FillEnergoiDiakanonismoi(DiakanonismosDataset ds, long ofeilethsId, int currentEtosId);

    Task<IList<long>> GetOfeiletesByKodikosPliromisAsync(string rmtInf);
    Task<IList<PraxhEidopitiriouEggrafh>> GetPraxhEidopitiriouEggrafesByKodikosPliromisAsync(string rmtInf, int etosId);
    Task<bool> SaveSendNotificationsResult(int praxhId, SendNotificationsResult sendNotificationsResult);
    Task<bool> IsOristikopoiimeni(int praxhId);
    Task<System.Guid?> GetDmsId(int praxhId);
    /// <summary>
    /// Returns the transaction and gives its connection through the out parameter, so the caller
    /// holds both for UpdateRows.
    /// </summary>
    IDbTransaction CreateTransaction(out IDbConnection conn);
}

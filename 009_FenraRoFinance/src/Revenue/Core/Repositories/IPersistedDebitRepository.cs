/*
 * Declares storage access for PersistedDebit records and their payment data, with many calls
 * scoped by an int etosId. Debits are read by a tin or vat string, or by a long ofeilethsId with
 * an optional reference DateTime. PayPersistedDebits takes an array of remittance-info strings.
 * Receipt PDF bytes and receipt ids are looked up by transaction Guid.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using FenraRo.Core.Models;
using FenraRo.Finance.Revenue.Core.Models;

namespace FenraRo.Finance.Revenue.Core.Repositories;

public interface IPersistedDebitRepository
{
    IList<PersistedDebit> SearchByTin(string vat, int etosId, bool includeMiBebaiomena);
    Task EnsureOfeilethsIdHasSnapshotAsync(long ofeilethsId, int etosId);
    Task EnsureOfeilethsIdHasSnapshotFireAndForgetAsync(long ofeilethsId, int etosId);
    int NextDayPersistedDebitsCount(int etosId);
    IList<PersistedDebit> SearchByDebtorId(long ofeilethsId, int etosId, bool includeMiBebaiomena);
    /// <summary>
    /// Same search as the next overload, but without its ignoreIsDiathesimiGiaEispraxi flag.
    /// </summary>
    IList<PersistedDebit> SearchByDebtorIdAndDate(long ofeilethsId, int etosId, DateTime hmAnaforas, bool includeMiBebaiomena);
    IList<PersistedDebit> SearchByDebtorIdAndDate(long ofeilethsId, int etosId, DateTime hmAnaforas, bool includeMiBebaiomena, bool ignoreIsDiathesimiGiaEispraxi);
    void PayPersistedDebits(string[] remitanceInfos, int etosId);
    /// <summary>
    /// Besides the string-keyed debits, this also returns ofeilethsId and hmeromhniaEkdosis through
    /// nullable out parameters.
    /// </summary>
    IDictionary<string, PersistedDebit> LoadDebits(string[] debitIds, out long? ofeilethsId, out DateTime? hmeromhniaEkdosis);
    MethodResult<ICollection<PaymentInfo>> GetPaymentInfosByTin(string tin, int etosId);
    Task<byte[]> GetReceiptPdfAsync(Guid transactionId);
    Task<int?> GetReceiptIdAsync(Guid transactionId);
    string[] GetXreosesStatusNotificationRecipients(int etosId);
    IList<PersistedXreoseisCustomDefinitionView> GetPersistedXreoseisCustomDefinitions(int etosId);
    void UpdatePersistedXreoseisCustomDefinition(PersistedXreoseisCustomDefinitionView obj);
    Task<IList<string>> GetPendingRemittanceInfosAsync();
    Task<IList<string>> GetRemittanceInfoFromBankTransactionsAsync();
    int GetMod10Digit(string code);
    string BuildRemittanceInfo(long xreosiId, short eidosXreosisId, long ofeilethsId);
}

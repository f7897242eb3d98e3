/*
 * A flat row with no mapping attributes that pairs a receipt's identifiers, debtor name and date
 * with a bank transaction's amount, method, reference, type and description.
 */
namespace FenraRo.Finance.Revenue.Core.Models;

public class BankTransactionsInfo
{
    public int Id { get; set; }
    public string EntryType { get; set; }
    /// <summary>
    /// ReceiptId and the bank-side numeric and date fields are nullable, so a row need not have
    /// values for them.
    /// </summary>
    public int? ReceiptId { get; set; }
    public string ReceiptDebtorName { get; set; }
    public string ReceiptIncrNr { get; set; }
    public DateTime? ReceiptDateCreated { get; set; }
    public decimal? BankTxnPaymentTotal { get; set; }
    public string BankTxnPayMethod { get; set; }
    public int? BankTxnOrderId { get; set; }
    public string BankTxnPaymentRef { get; set; }
    public string BankTxnType { get; set; }
    public string BankTxnDescr { get; set; }
    public string BankTxnDebtorName { get; set; }
    public string DebtorTin { get; set; }
    public bool? hasMetadata { get; set; }
}

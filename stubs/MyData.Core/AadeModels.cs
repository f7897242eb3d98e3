// Stand-in for the myDATA (AADE e-invoicing) document models, written from this project's callers:
// only the members they use. Each "...Specified" flag says whether its element is present.
namespace MyData.Core.AadeModels
{
    /// <summary>
    /// Kind of document sent to myDATA.
    /// </summary>
    public enum InvoiceType
    {
    }

    /// <summary>
    /// Holds only country in this stub; myDATA's PartyType also carries the party's VAT number,
    /// branch, name and address.
    /// </summary>
    public class PartyType
    {
        public string country { get; set; }
    }

    public class IncomeClassificationType
    {
        public string classificationCategory { get; set; }
        public string classificationType { get; set; }
        public bool classificationTypeSpecified { get; set; }
        public decimal amount { get; set; }
    }

    public class ExpensesClassificationType
    {
        public string classificationCategory { get; set; }
        public string classificationType { get; set; }
        public bool classificationTypeSpecified { get; set; }
        public decimal amount { get; set; }
    }

    public class InvoiceRowType
    {
        public uint lineNumber { get; set; }
        public decimal netValue { get; set; }
        public decimal vatAmount { get; set; }
        public int vatCategory { get; set; }

        public IncomeClassificationType[] incomeClassification { get; set; }
        public bool incomeClassificationSpecified { get; set; }
        public ExpensesClassificationType[] expensesClassification { get; set; }
        public bool expensesClassificationSpecified { get; set; }

        public decimal deductionsAmount { get; set; }
        public bool deductionsAmountSpecified { get; set; }
        public decimal withheldAmount { get; set; }
        public bool withheldAmountSpecified { get; set; }
        public uint? withheldPercentCategory { get; set; }
        public bool withheldPercentCategorySpecified { get; set; }
        public decimal feesAmount { get; set; }
        public bool feesAmountSpecified { get; set; }
        public uint? feesPercentCategory { get; set; }
        public bool feesPercentCategorySpecified { get; set; }
        public decimal stampDutyAmount { get; set; }
        public bool stampDutyAmountSpecified { get; set; }
        public uint? stampDutyPercentCategory { get; set; }
        public bool stampDutyPercentCategorySpecified { get; set; }
        public decimal otherTaxesAmount { get; set; }
        public bool otherTaxesAmountSpecified { get; set; }
        public uint? otherTaxesPercentCategory { get; set; }
        public bool otherTaxesPercentCategorySpecified { get; set; }
    }

    public class TaxTotalsType
    {
        public enum TaxTypeEnum
        {
            withheld = 1,
            fees = 2,
            otherTaxesFees = 3,
            stampDuty = 4,
            deduction = 5
        }

        public TaxTypeEnum taxType { get; set; }
        public uint taxCategory { get; set; }
        public bool taxCategorySpecified { get; set; }
        public decimal? underlyingValue { get; set; }
        public bool underlyingValueSpecified { get; set; }
        public decimal taxAmount { get; set; }
    }

    public class InvoiceSummaryType
    {
        public decimal totalNetValue { get; set; }
        public decimal totalVatAmount { get; set; }
        public decimal totalWithheldAmount { get; set; }
        public decimal totalFeesAmount { get; set; }
        public decimal totalStampDutyAmount { get; set; }
        public decimal totalOtherTaxesAmount { get; set; }
        public decimal totalDeductionsAmount { get; set; }
        public decimal totalGrossValue { get; set; }
        public IncomeClassificationType[] incomeClassification { get; set; }
        public ExpensesClassificationType[] expensesClassification { get; set; }
    }

    /// <summary>
    /// This stub lacks the document header, payment methods, mark and uid that myDATA's
    /// AadeBookInvoiceType holds, so code built against it sees none of them.
    /// </summary>
    public class AadeBookInvoiceType
    {
        public PartyType issuer { get; set; }
        public bool issuerSpecified { get; set; }
        public PartyType counterpart { get; set; }
        public bool counterpartSpecified { get; set; }
        public InvoiceRowType[] invoiceDetails { get; set; }
        public TaxTotalsType[] taxesTotals { get; set; }
        public bool taxesTotalsSpecified { get; set; }
        public InvoiceSummaryType invoiceSummary { get; set; }
    }

    /// <summary>
    /// A tax category of a tax type; withheld taxes and deductions lower the gross value, the others raise it.
    /// </summary>
    public class Tax
    {
        public TaxTotalsType.TaxTypeEnum TaxType { get; set; }
        public bool? PossitiveOnGrossValue { get; set; }

        /// <summary>
        /// Null for code 0, which names no category.
        /// </summary>
        public static Tax GetByTypeAndCode(TaxTotalsType.TaxTypeEnum taxType, uint code)
        {
            if (code == 0)
                return null;

            return new Tax
            {
                TaxType = taxType,
                PossitiveOnGrossValue = taxType is not (TaxTotalsType.TaxTypeEnum.withheld or TaxTotalsType.TaxTypeEnum.deduction)
            };
        }
    }

    public class ClassificationCategory
    {
        public ClassificationCategory(string code)
        {
            Code = code;
        }

        public string Code { get; }

        /// <summary>
        /// The category of VAT classification lines.
        /// </summary>
        public static ClassificationCategory category_vat { get; } = new("category_vat");
    }

    /// <summary>
    /// Empty in this stub; in myDATA a cancelled-document entry carries the cancelled document's
    /// mark, the cancellation mark and its date.
    /// </summary>
    public class CancelledInvoiceType
    {
    }

    /// <summary>
    /// Empty in this stub, unlike myDATA's type, which carries the document's mark and its income
    /// classifications.
    /// </summary>
    public class InvoiceIncomeClassificationType
    {
    }

    public class InvoiceExpensesClassificationType
    {
    }

    public class IncomeClassificationsDoc
    {
        public InvoiceIncomeClassificationType[] incomeInvoiceClassification { get; set; }
    }

    public class ExpensesClassificationsDoc
    {
        public InvoiceExpensesClassificationType[] expensesInvoiceClassification { get; set; }
    }

    /// <summary>
    /// Documents returned by a myDATA search.
    /// </summary>
    public class RequestedDoc
    {
        public AadeBookInvoiceType[] invoicesDoc { get; set; }
        public bool invoicesDocSpecified { get; set; }
        public CancelledInvoiceType[] cancelledInvoicesDoc { get; set; }
        public bool cancelledInvoicesDocSpecified { get; set; }
        public IncomeClassificationsDoc incomeClassificationsDoc { get; set; }
        public bool incomeClassificationsDocSpecified { get; set; }
        public ExpensesClassificationsDoc expensesClassificationsDoc { get; set; }
        public bool expensesClassificationDocSpecified { get; set; }
    }

    /// <summary>
    /// myDATA's answer to a submission.
    /// </summary>
    public class ResponseDoc
    {
    }
}

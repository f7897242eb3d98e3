/*
 * Request and response shapes for a request-to-pay exchange. RtpRequest sends credentials, a
 * message id, a timestamp, an initiating-party reference and the payment data, and
 * RtpResponseContainer returns an RtpResponse with an OrderId. RtpResultReq carries an OrderId
 * again, and RtpResultContainer returns an RtpResultResponse whose nested RtpResult repeats the
 * original reference, or else ErrorCode and ErrorDescription. Amounts, currency and validity all
 * travel as strings, so any parsing happens outside these types.
 */
using System;

namespace FenraRo.Finance.Core.Abstractions.Iris
{
    /// <summary>
    /// Two free-text lines, used by both RtpRequest and RtpResult.
    /// </summary>
    public class RtpRemmittanceInfo
    {
        public string Unstructured1 { get; set; }

        public string Unstructured2 { get; set; }
    }

    public class RtpRequest
    {
        public string UserName { get; set; }

        public string Password { get; set; }

        public string MessageId { get; set; }

        public DateTime CreationDateTime { get; set; }

        public string InitiatingPartyRefId { get; set; }

        public string ValidityPeriod { get; set; }

        public string InitiatingPartyReturnURL { get; set; }

        // Payment Data
        public string InstructedAmount { get; set; }

        /// <summary>
        /// A string like InstructedAmount; no numeric type or code list limits either value here.
        /// </summary>
        public string Currency { get; set; }

        public RtpRemmittanceInfo RemmittanceInfo { get; set; }

        //Reqest fields
        public string Language { get; set; }

    }

    public class RtpResponse
    {

        public string InitiatingPartyRefId { get; set; }
        /// <summary>
        /// Transaction order id on bank side. Save it on your side with initiatingPartyRefId
        /// </summary>
        public string OrderId { get; set; }

        /// <summary>
        /// Bank selection tool Web URL
        /// </summary>
        public string BankSelectionToolUrl { get; set; }

    }

    public class RtpResultContainer
    {
        public string MessageId { get; set; }

        /// <summary>
        /// Non-nullable, so a missing value becomes DateTime.MinValue.
        /// </summary>
        public DateTime CreationDateTime { get; set; }

        public RtpResultResponse Resp { get; set; }

        /// <summary>
        /// Sits beside Resp, and the type lets both be set at once; nothing here decides which one
        /// counts.
        /// </summary>
        public string ErrorCode { get; set; }

        public string ErrorDescription { get; set; }
    }

    public class RtpResult
    {
        /// <summary>
        /// Holds the reference from RtpRequest.InitiatingPartyRefId, so a result can be matched
        /// back to its request.
        /// </summary>
        public string OriginalInitiatingPartyRefId { get; set; }

        public string OriginalTxStatus { get; set; }

        public string Amount { get; set; }

        public string Currency { get; set; }

        public DateTime RequestedExecDate { get; set; }

        public RtpRemmittanceInfo RemmittanceInfo { get; set; }
    }

    public class RtpResultResponse
    {
        public string OrderId { get; set; }

        public string OrderStatus { get; set; }

        public string TxId { get; set; }

        public string TxStatus { get; set; }

        public DateTime TxStatusDateTime { get; set; }

        public string BuyerBankBic { get; set; }

        public string BuyerBankTransactionId { get; set; }

        public string SellerBankBic { get; set; }

        public string CreditorIBAN { get; set; }

        public RtpResult Result { get; set; }
    }

    public class RtpResponseContainer
    {
        public string MessageId { get; set; }

        public DateTime CreationDateTime { get; set; }

        public RtpResponse Resp { get; set; }
    }

    public class RtpResultReq
    {
        public string UserName { get; set; }

        public string Password { get; set; }

        public string MessageId { get; set; }

        public DateTime CreationDateTime { get; set; }

        /// <summary>
        /// Uses the same name as RtpResponse.OrderId, which ties a status query to an earlier
        /// response.
        /// </summary>
        public string OrderId { get; set; }
    }
}

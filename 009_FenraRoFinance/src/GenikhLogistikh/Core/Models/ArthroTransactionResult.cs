/*
 * TransactionResult that also carries the id of the article record the transaction produced.
 */
using FenraRo.Finance.Core;
using FenraRo.Finance.Core.Enums;

namespace FenraRo.Finance.GenikhLogistikh.Core.Models
{
    public class ArthroTransactionResult : TransactionResult
    {
        int _arthroID;
        /// <summary>
        /// When only the id is given, the status is TransactionStatus.Success.
        /// </summary>
        public ArthroTransactionResult(int arthroID) : base(TransactionStatus.Success)
        {
            this._arthroID = arthroID;
        }

        public ArthroTransactionResult(int arthroID, TransactionStatus status) : base(status)
        {
            this._arthroID = arthroID;
        }

        public ArthroTransactionResult(int arthroID, TransactionStatus status, string msg) : base(status, msg)
        {
            this._arthroID = arthroID;
        }

        /// <summary>
        /// This constructor and the next take no arthroID, so ArthroID stays at its default of 0.
        /// </summary>
        public ArthroTransactionResult(TransactionStatus status, string msg) : base(status, msg)
        {
        }

        public ArthroTransactionResult(TransactionStatus status) : base(status)
        {
        }

        public int ArthroID
        {
            get { return _arthroID; }
        }
    }
}

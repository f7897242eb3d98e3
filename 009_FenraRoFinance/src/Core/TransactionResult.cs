/*
 * Mutable result pairing a TransactionStatus with a message, set through the constructors or the
 * properties.
 */
using FenraRo.Finance.Core.Enums;

namespace FenraRo.Finance.Core
{
    public class TransactionResult
    {
        /// <summary>
        /// Holds the enum's default zero value when the parameterless constructor is used.
        /// </summary>
        protected TransactionStatus _status;
        /// <summary>
        /// Starts as an empty string rather than null, so Message is non-null unless a caller
        /// assigns null.
        /// </summary>
        protected string _message = string.Empty;
        
        public TransactionResult()
        {

        }

        public TransactionResult(TransactionStatus inStatus)
        {
            _status = inStatus;
        }

        public TransactionResult(
            TransactionStatus inStatus, 
            string msg) : this(inStatus)
        {
            _message = msg;
        }

        #region Properties

        public TransactionStatus Status
        {
            get
            {
                return _status;
            }
            set
            {
                _status = value;
            }
        }

        public string Message
        {
            get
            {
                return _message;
            }
            set
            {
                _message = value;
            }
        }

        #endregion
    }
}

/*
 * XML shape for income collection: KAE_ACCOUNT entries repeat as ACCOUNT elements with no wrapper,
 * and YEAR and MONTH are attributes.
 */
using System.Xml.Serialization;

namespace FenraRo.Finance.OpenData.Core.Models.Eetaa.Statistics
{
    [System.SerializableAttribute()]
    public partial class INCOMES_COLLECTION
    {

        private KAE_ACCOUNT[] aCCOUNTField;

        private long yEARField;

        private long mONTHField;

        /// <summary>
        /// Uses the same element name ACCOUNT as ACCOUNTS_BALANCE but a different item type, so a
        /// reader must know which document it parses.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ACCOUNT")]
        public KAE_ACCOUNT[] ACCOUNT
        {
            get
            {
                return this.aCCOUNTField;
            }
            set
            {
                this.aCCOUNTField = value;
            }
        }

        /// <summary>
        /// Stored as long, so int criteria values convert implicitly when assigned.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long YEAR
        {
            get
            {
                return this.yEARField;
            }
            set
            {
                this.yEARField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long MONTH
        {
            get
            {
                return this.mONTHField;
            }
            set
            {
                this.mONTHField = value;
            }
        }
    }
}

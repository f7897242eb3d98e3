/*
 * XML shape for an accounts review. Expense and income accounts each sit inside a wrapper element
 * named after their property, EXPENSES or INCOMES. These wrappers hold EXPENSE_ACCOUNT or
 * INCOME_ACCOUNT items, and YEAR and MONTH are attributes of the root.
 */
using System.Xml.Serialization;

namespace FenraRo.Finance.OpenData.Core.Models.Eetaa.Statistics
{
    [System.SerializableAttribute()]
    public partial class ACCOUNTS_REVIEW
    {

        private EXPENSE_ACCOUNT[] eXPENSESField;

        private INCOME_ACCOUNT[] iNCOMESField;

        private long yearField;

        private long monthField;

        /// <summary>
        /// XmlArrayItem keeps the EXPENSES wrapper, unlike the flattened XmlElement arrays
        /// elsewhere. A null array omits the wrapper, while an empty array writes it with no items.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("EXPENSE_ACCOUNT", IsNullable = false)]
        public EXPENSE_ACCOUNT[] EXPENSES
        {
            get
            {
                return this.eXPENSESField;
            }
            set
            {
                this.eXPENSESField = value;
            }
        }

        /// <summary>
        /// The same wrapper rule as EXPENSES applies here, under INCOMES with INCOME_ACCOUNT items.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("INCOME_ACCOUNT", IsNullable = false)]
        public INCOME_ACCOUNT[] INCOMES
        {
            get
            {
                return this.iNCOMESField;
            }
            set
            {
                this.iNCOMESField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long YEAR
        {
            get
            {
                return this.yearField;
            }
            set
            {
                this.yearField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public long MONTH
        {
            get
            {
                return this.monthField;
            }
            set
            {
                this.monthField = value;
            }
        }
    }
}

/*
 * XML shape for an accounts balance: GL_ACCOUNT entries are written as repeated ACCOUNT elements
 * with no wrapper, and YEAR and MONTH are attributes of the enclosing element.
 */
using System.Xml.Serialization;

namespace FenraRo.Finance.OpenData.Core.Models.Eetaa.Statistics
{
    [System.SerializableAttribute()]
    public partial class ACCOUNTS_BALANCE
    {
        private GL_ACCOUNT[] accountField;

        private long yearField;

        private long monthField;

        /// <summary>
        /// XmlElement on an array flattens it into sibling elements, so a null array writes no
        /// ACCOUNT elements at all.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("ACCOUNT")]
        public GL_ACCOUNT[] ACCOUNT
        {
            get
            {
                return this.accountField;
            }
            set
            {
                this.accountField = value;
            }
        }

        /// <summary>
        /// Stored as long, while the criteria hold Year as int; an int converts implicitly when
        /// assigned here.
        /// </summary>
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

/*
 * One account line in ACCOUNTS_BALANCE, written as an ACCOUNT element whose values are all
 * attributes: the KGL code and three debit and credit pairs, EX_YEAR, PREVIOUS and PERIOD. The
 * class only stores them, and any balance from the pairs is left to callers. Its XmlRoot namespace
 * applies only when a GL_ACCOUNT is serialized as the root. Inside ACCOUNTS_BALANCE, the element
 * takes its name and namespace from the parent.
 */
using System.Xml.Serialization;

namespace FenraRo.Finance.OpenData.Core.Models.Eetaa.Statistics
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.w3.org/2001/XMLSchema/GenLog")]
    public partial class GL_ACCOUNT
    {

        private string kGLField;

        private decimal eX_YEAR_DEBITField;

        private decimal eX_YEAR_CREDITField;

        private decimal pREVIOUS_DEBITField;

        private decimal pREVIOUS_CREDITField;

        private decimal pERIOD_DEBITField;

        private decimal pERIOD_CREDITField;

        /// <summary>
        /// Text written as assigned; a null value omits the attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string KGL
        {
            get
            {
                return this.kGLField;
            }
            set
            {
                this.kGLField = value;
            }
        }

        /// <summary>
        /// EX_YEAR_DEBIT and EX_YEAR_CREDIT form one pair, with debit and credit kept apart rather
        /// than as a signed net.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal EX_YEAR_DEBIT
        {
            get
            {
                return this.eX_YEAR_DEBITField;
            }
            set
            {
                this.eX_YEAR_DEBITField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal EX_YEAR_CREDIT
        {
            get
            {
                return this.eX_YEAR_CREDITField;
            }
            set
            {
                this.eX_YEAR_CREDITField = value;
            }
        }

        /// <summary>
        /// The PREVIOUS pair is stored like the EX_YEAR pair; neither value is carried over from
        /// another field.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal PREVIOUS_DEBIT
        {
            get
            {
                return this.pREVIOUS_DEBITField;
            }
            set
            {
                this.pREVIOUS_DEBITField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal PREVIOUS_CREDIT
        {
            get
            {
                return this.pREVIOUS_CREDITField;
            }
            set
            {
                this.pREVIOUS_CREDITField = value;
            }
        }

        /// <summary>
        /// The PERIOD pair; an unset amount stays 0 and is still written as a valid decimal
        /// attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal PERIOD_DEBIT
        {
            get
            {
                return this.pERIOD_DEBITField;
            }
            set
            {
                this.pERIOD_DEBITField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal PERIOD_CREDIT
        {
            get
            {
                return this.pERIOD_CREDITField;
            }
            set
            {
                this.pERIOD_CREDITField = value;
            }
        }
    }
}

/*
 * One income account in ACCOUNTS_REVIEW, written as an INCOME_ACCOUNT item under INCOMES. It holds
 * a KAE code and four decimal amounts as attributes: APPROVED, FORMATTED, CONFIRMED and COLLECTED.
 */
using System.Xml.Serialization;

namespace FenraRo.Finance.OpenData.Core.Models.Eetaa.Statistics
{
    [System.SerializableAttribute()]
    public partial class INCOME_ACCOUNT
    {

        private string kAEField;

        private decimal aPPROVEDField;

        private decimal fORMATTEDField;

        private decimal cONFIRMEDField;

        private decimal cOLLECTEDField;

        /// <summary>
        /// A null code leaves the attribute out; otherwise the value is written exactly as
        /// assigned.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string KAE
        {
            get
            {
                return this.kAEField;
            }
            set
            {
                this.kAEField = value;
            }
        }

        /// <summary>
        /// APPROVED and FORMATTED share names with EXPENSE_ACCOUNT amounts, but they belong to this
        /// separate type and are written under INCOMES.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal APPROVED
        {
            get
            {
                return this.aPPROVEDField;
            }
            set
            {
                this.aPPROVEDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal FORMATTED
        {
            get
            {
                return this.fORMATTEDField;
            }
            set
            {
                this.fORMATTEDField = value;
            }
        }

        /// <summary>
        /// CONFIRMED and COLLECTED are stored independently; nothing checks that COLLECTED stays
        /// within CONFIRMED.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal CONFIRMED
        {
            get
            {
                return this.cONFIRMEDField;
            }
            set
            {
                this.cONFIRMEDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal COLLECTED
        {
            get
            {
                return this.cOLLECTEDField;
            }
            set
            {
                this.cOLLECTEDField = value;
            }
        }
    }
}

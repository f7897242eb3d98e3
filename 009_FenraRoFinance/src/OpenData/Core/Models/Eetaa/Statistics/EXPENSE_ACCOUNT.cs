/*
 * One expense account in ACCOUNTS_REVIEW, written as an EXPENSE_ACCOUNT item inside the EXPENSES
 * wrapper with every value as an attribute. It holds the KAE code and five decimal amounts:
 * APPROVED, FORMATTED, BOUNDED, INVOICED and PAYED. None of the amounts is derived from another.
 */
using System.Xml.Serialization;

namespace FenraRo.Finance.OpenData.Core.Models.Eetaa.Statistics
{
    [System.SerializableAttribute()]
    public partial class EXPENSE_ACCOUNT
    {

        private string kAEField;

        private decimal aPPROVEDField;

        private decimal fORMATTEDField;

        private decimal bOUNDEDField;

        private decimal iNVOICEDField;

        private decimal pAYEDField;

        /// <summary>
        /// A null code leaves the attribute out, so an item without KAE still serializes.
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
        /// Amounts are written through XmlConvert with a dot separator; unset ones stay 0.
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
        /// BOUNDED, INVOICED and PAYED are stored separately; nothing here checks that they fit
        /// within APPROVED or FORMATTED.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal BOUNDED
        {
            get
            {
                return this.bOUNDEDField;
            }
            set
            {
                this.bOUNDEDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal INVOICED
        {
            get
            {
                return this.iNVOICEDField;
            }
            set
            {
                this.iNVOICEDField = value;
            }
        }

        /// <summary>
        /// The attribute name PAYED is spelled as the property, and XML readers must match it
        /// exactly.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal PAYED
        {
            get
            {
                return this.pAYEDField;
            }
            set
            {
                this.pAYEDField = value;
            }
        }
    }
}

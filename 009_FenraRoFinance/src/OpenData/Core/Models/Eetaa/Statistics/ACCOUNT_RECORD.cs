/*
 * One account entry in the bounds record XML: a KAE code and an APPROVED amount as attributes. Its
 * BOUND_RECORDS entries repeat as child elements of that same name, with no wrapper.
 */
using System.Xml.Serialization;

namespace FenraRo.Finance.OpenData.Core.Models.Eetaa.Statistics
{
    [System.SerializableAttribute()]
    public partial class ACCOUNT_RECORD
    {

        private BOUND_RECORDS[] bOUND_RECORDSField;

        private string kAEField;

        private decimal aPPROVEDField;

        [System.Xml.Serialization.XmlElementAttribute("BOUND_RECORDS")]
        public BOUND_RECORDS[] BOUND_RECORDS
        {
            get
            {
                return this.bOUND_RECORDSField;
            }
            set
            {
                this.bOUND_RECORDSField = value;
            }
        }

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
        /// Decimal attributes are written through XmlConvert, so the separator is a dot whatever
        /// the current culture; an unset value stays 0.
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
    }
}

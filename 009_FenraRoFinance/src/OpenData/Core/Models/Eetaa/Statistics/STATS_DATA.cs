/*
 * Flat XML record for a period: YEAR and MONTH plus ten decimal amounts, from CASH to LIABIL_GOV,
 * all written as attributes of one element. A Comments array travels with the object in code but
 * is excluded from both XmlSerializer and formatter serialization.
 */
using System.Xml.Serialization;

namespace FenraRo.Finance.OpenData.Core.Models.Eetaa.Statistics
{
    [System.SerializableAttribute()]
    public partial class STATS_DATA
    {
        /// <summary>
        /// A public field rather than a property. NonSerialized drops it from formatter output and
        /// XmlIgnore drops it from XML, so it is lost on any round trip and must be rebuilt by
        /// whoever needs it.
        /// </summary>
        [System.NonSerialized()]
        [System.Xml.Serialization.XmlIgnore()]
        public string[] Comments;

        private long yEARField;

        private long mONTHField;

        private decimal cASHField;

        private decimal bOGField;

        private decimal oTHER_BANKSField;

        private decimal gOV_SECURITIESField;

        private decimal oTHER_SECURITIESField;

        private decimal sTOCKSField;

        private decimal lOANS_TO_OTHERSField;

        private decimal lOANS_FROM_CR_FOUNDField;

        private decimal lIABIL_THIRDField;

        private decimal lIABIL_GOVField;

        /// <summary>
        /// YEAR and MONTH are long values with no range check, so any month number is accepted and
        /// written.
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

        /// <summary>
        /// Amount attributes use XmlConvert, so 1500.25m is written as 1500.25 regardless of
        /// culture; unset values stay 0.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal CASH
        {
            get
            {
                return this.cASHField;
            }
            set
            {
                this.cASHField = value;
            }
        }

        /// <summary>
        /// An independent stored amount, not derived from CASH or OTHER_BANKS.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal BOG
        {
            get
            {
                return this.bOGField;
            }
            set
            {
                this.bOGField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal OTHER_BANKS
        {
            get
            {
                return this.oTHER_BANKSField;
            }
            set
            {
                this.oTHER_BANKSField = value;
            }
        }

        /// <summary>
        /// GOV_SECURITIES and OTHER_SECURITIES are separate values, and no total of them is kept
        /// here.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal GOV_SECURITIES
        {
            get
            {
                return this.gOV_SECURITIESField;
            }
            set
            {
                this.gOV_SECURITIESField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal OTHER_SECURITIES
        {
            get
            {
                return this.oTHER_SECURITIESField;
            }
            set
            {
                this.oTHER_SECURITIESField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal STOCKS
        {
            get
            {
                return this.sTOCKSField;
            }
            set
            {
                this.sTOCKSField = value;
            }
        }

        /// <summary>
        /// LOANS_TO_OTHERS and LOANS_FROM_CR_FOUND are stored as given. Any sign convention is up
        /// to the caller, since a negative decimal is written with a leading minus.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal LOANS_TO_OTHERS
        {
            get
            {
                return this.lOANS_TO_OTHERSField;
            }
            set
            {
                this.lOANS_TO_OTHERSField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal LOANS_FROM_CR_FOUND
        {
            get
            {
                return this.lOANS_FROM_CR_FOUNDField;
            }
            set
            {
                this.lOANS_FROM_CR_FOUNDField = value;
            }
        }

        /// <summary>
        /// LIABIL_THIRD and LIABIL_GOV are the last two attributes, and nothing here checks them
        /// against the other amounts.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal LIABIL_THIRD
        {
            get
            {
                return this.lIABIL_THIRDField;
            }
            set
            {
                this.lIABIL_THIRDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal LIABIL_GOV
        {
            get
            {
                return this.lIABIL_GOVField;
            }
            set
            {
                this.lIABIL_GOVField = value;
            }
        }
    }
}

/*
 * One bound within an ACCOUNT_RECORD, giving the nesting BOUNDS_RECORD, ACCOUNT_RECORD,
 * BOUND_RECORDS, BOUND_INVOICES. Its identifiers, dates and amounts are attributes, and its
 * invoices repeat as BOUND_INVOICES child elements with no wrapper. Values are plain stored
 * fields, with no calculation between them.
 */
using System;
using System.Xml.Serialization;

namespace FenraRo.Finance.OpenData.Core.Models.Eetaa.Statistics
{
    [System.SerializableAttribute()]
    public partial class BOUND_RECORDS
    {

        private BOUND_INVOICES[] bOUND_INVOICESField;

        private string bOUND_AAField;

        private DateTime tRANS_DATEField;

        private decimal kAE_REFORM_UNTILField;

        private decimal kAE_FORMATTED_UNTILField;

        private decimal kAE_SERVICED_UNTILField;

        private string bOUND_CODEField;

        private DateTime bOUND_DATEField;

        private decimal bOUND_VALUEField;

        private decimal rEST_KAE_VALUEField;

        /// <summary>
        /// A null array writes no BOUND_INVOICES children; element order in the XML follows array
        /// order.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("BOUND_INVOICES")]
        public BOUND_INVOICES[] BOUND_INVOICES
        {
            get
            {
                return this.bOUND_INVOICESField;
            }
            set
            {
                this.bOUND_INVOICESField = value;
            }
        }

        /// <summary>
        /// BOUND_AA and BOUND_CODE are both strings kept as given, so no numeric formatting or
        /// padding is applied.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BOUND_AA
        {
            get
            {
                return this.bOUND_AAField;
            }
            set
            {
                this.bOUND_AAField = value;
            }
        }

        /// <summary>
        /// TRANS_DATE and BOUND_DATE use DataType date: they are written as yyyy-MM-dd with the
        /// time dropped, and stay DateTime.MinValue when unset.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "date")]
        public DateTime TRANS_DATE
        {
            get
            {
                return this.tRANS_DATEField;
            }
            set
            {
                this.tRANS_DATEField = value;
            }
        }

        /// <summary>
        /// The three KAE_..._UNTIL amounts are separate decimals; none is computed from the others
        /// or from BOUND_VALUE.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal KAE_REFORM_UNTIL
        {
            get
            {
                return this.kAE_REFORM_UNTILField;
            }
            set
            {
                this.kAE_REFORM_UNTILField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal KAE_FORMATTED_UNTIL
        {
            get
            {
                return this.kAE_FORMATTED_UNTILField;
            }
            set
            {
                this.kAE_FORMATTED_UNTILField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal KAE_SERVICED_UNTIL
        {
            get
            {
                return this.kAE_SERVICED_UNTILField;
            }
            set
            {
                this.kAE_SERVICED_UNTILField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string BOUND_CODE
        {
            get
            {
                return this.bOUND_CODEField;
            }
            set
            {
                this.bOUND_CODEField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "date")]
        public DateTime BOUND_DATE
        {
            get
            {
                return this.bOUND_DATEField;
            }
            set
            {
                this.bOUND_DATEField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal BOUND_VALUE
        {
            get
            {
                return this.bOUND_VALUEField;
            }
            set
            {
                this.bOUND_VALUEField = value;
            }
        }

        /// <summary>
        /// Stored as given; it is not derived from BOUND_VALUE or from the KAE_..._UNTIL amounts.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal REST_KAE_VALUE
        {
            get
            {
                return this.rEST_KAE_VALUEField;
            }
            set
            {
                this.rEST_KAE_VALUEField = value;
            }
        }
    }
}

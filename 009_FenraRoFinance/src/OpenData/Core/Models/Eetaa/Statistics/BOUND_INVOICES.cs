/*
 * One invoice tied to a bound, serialized entirely as attributes on a BOUND_INVOICES element. It
 * holds the invoice code, series and date, AFM, invoice and payment values, payment date and type,
 * pending and unpaid totals, and a due date. The unpaid amounts are also kept as GOV and THIRD
 * pairs for 30, 60 and 90 and OVERDUE. Every member is a plain get and set with no logic, so any
 * agreement between totals and their pairs must come from whoever fills the object.
 */
using System;
using System.Xml.Serialization;

namespace FenraRo.Finance.OpenData.Core.Models.Eetaa.Statistics
{
    [System.SerializableAttribute()]
    public partial class BOUND_INVOICES
    {

        private string iNVOICE_CODEField;

        private string iNVOICE_SEIRAField;

        private DateTime iNVOICE_DATEField;

        private string aFMField;

        private decimal iNVOICE_VALUEField;

        private string eNTAL_CODEField;

        private decimal pAY_VALUEField;

        private DateTime pAY_DATEField;

        private string pAY_TYPEField;

        private decimal pENDING_BOUNDSField;

        private decimal uNPAYED_INVOICESField;

        private decimal uNPAYED_GOVField;

        private decimal uNPAYED_THIRDField;

        private DateTime pAYDUE_DATEField;

        private decimal uNPAYED_GOV_30Field;

        private decimal uNPAYED_THIRD_30Field;

        private decimal uNPAYED_GOV_60Field;

        private decimal uNPAYED_THIRD_60Field;

        private decimal uNPAYED_GOV_90Field;

        private decimal uNPAYED_THIRD_90Field;

        private decimal uNPAYED_GOV_OVERDUEField;

        private decimal uNPAYED_THIRD_OVERDUEField;

        /// <summary>
        /// Attribute names equal the property names, so renaming a property changes the XML unless
        /// an explicit name is passed to XmlAttribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string INVOICE_CODE
        {
            get
            {
                return this.iNVOICE_CODEField;
            }
            set
            {
                this.iNVOICE_CODEField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string INVOICE_SEIRA
        {
            get
            {
                return this.iNVOICE_SEIRAField;
            }
            set
            {
                this.iNVOICE_SEIRAField = value;
            }
        }

        /// <summary>
        /// DataType date writes only the date part as yyyy-MM-dd and drops any time. An unset value
        /// stays DateTime.MinValue, which would appear as 0001-01-01.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "date")]
        public DateTime INVOICE_DATE
        {
            get
            {
                return this.iNVOICE_DATEField;
            }
            set
            {
                this.iNVOICE_DATEField = value;
            }
        }

        /// <summary>
        /// Kept as text, so the value is written exactly as assigned, including any leading zeros;
        /// a null value omits the attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string AFM
        {
            get
            {
                return this.aFMField;
            }
            set
            {
                this.aFMField = value;
            }
        }

        /// <summary>
        /// Written invariantly with a dot separator, keeping the stored scale; for example,
        /// 1250.50m is written as 1250.50.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal INVOICE_VALUE
        {
            get
            {
                return this.iNVOICE_VALUEField;
            }
            set
            {
                this.iNVOICE_VALUEField = value;
            }
        }

        /// <summary>
        /// String attribute: null omits it, while an empty string writes an empty attribute.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ENTAL_CODE
        {
            get
            {
                return this.eNTAL_CODEField;
            }
            set
            {
                this.eNTAL_CODEField = value;
            }
        }

        /// <summary>
        /// Unset amounts stay 0, so a payment that was never set looks the same in the output as a
        /// zero payment.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal PAY_VALUE
        {
            get
            {
                return this.pAY_VALUEField;
            }
            set
            {
                this.pAY_VALUEField = value;
            }
        }

        /// <summary>
        /// Follows the same date-only rule as INVOICE_DATE; with no payment set, it keeps
        /// DateTime.MinValue.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "date")]
        public DateTime PAY_DATE
        {
            get
            {
                return this.pAY_DATEField;
            }
            set
            {
                this.pAY_DATEField = value;
            }
        }

        /// <summary>
        /// Free text; nothing in this class limits it to a set of values.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string PAY_TYPE
        {
            get
            {
                return this.pAY_TYPEField;
            }
            set
            {
                this.pAY_TYPEField = value;
            }
        }

        /// <summary>
        /// PENDING_BOUNDS, UNPAYED_INVOICES, UNPAYED_GOV and UNPAYED_THIRD are independent
        /// decimals; none is derived from another here.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal PENDING_BOUNDS
        {
            get
            {
                return this.pENDING_BOUNDSField;
            }
            set
            {
                this.pENDING_BOUNDSField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal UNPAYED_INVOICES
        {
            get
            {
                return this.uNPAYED_INVOICESField;
            }
            set
            {
                this.uNPAYED_INVOICESField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal UNPAYED_GOV
        {
            get
            {
                return this.uNPAYED_GOVField;
            }
            set
            {
                this.uNPAYED_GOVField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal UNPAYED_THIRD
        {
            get
            {
                return this.uNPAYED_THIRDField;
            }
            set
            {
                this.uNPAYED_THIRDField = value;
            }
        }

        /// <summary>
        /// Date-only like the other dates, with the time part dropped when written.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "date")]
        public DateTime PAYDUE_DATE
        {
            get
            {
                return this.pAYDUE_DATEField;
            }
            set
            {
                this.pAYDUE_DATEField = value;
            }
        }

        /// <summary>
        /// The 30, 60 and 90 pairs are separate stored values. This class neither adds them up nor
        /// compares them with UNPAYED_GOV or UNPAYED_THIRD.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal UNPAYED_GOV_30
        {
            get
            {
                return this.uNPAYED_GOV_30Field;
            }
            set
            {
                this.uNPAYED_GOV_30Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal UNPAYED_THIRD_30
        {
            get
            {
                return this.uNPAYED_THIRD_30Field;
            }
            set
            {
                this.uNPAYED_THIRD_30Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal UNPAYED_GOV_60
        {
            get
            {
                return this.uNPAYED_GOV_60Field;
            }
            set
            {
                this.uNPAYED_GOV_60Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal UNPAYED_THIRD_60
        {
            get
            {
                return this.uNPAYED_THIRD_60Field;
            }
            set
            {
                this.uNPAYED_THIRD_60Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal UNPAYED_GOV_90
        {
            get
            {
                return this.uNPAYED_GOV_90Field;
            }
            set
            {
                this.uNPAYED_GOV_90Field = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal UNPAYED_THIRD_90
        {
            get
            {
                return this.uNPAYED_THIRD_90Field;
            }
            set
            {
                this.uNPAYED_THIRD_90Field = value;
            }
        }

        /// <summary>
        /// The OVERDUE pair is stored on its own, like the dated pairs above, and is not derived
        /// from PAYDUE_DATE.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal UNPAYED_GOV_OVERDUE
        {
            get
            {
                return this.uNPAYED_GOV_OVERDUEField;
            }
            set
            {
                this.uNPAYED_GOV_OVERDUEField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal UNPAYED_THIRD_OVERDUE
        {
            get
            {
                return this.uNPAYED_THIRD_OVERDUEField;
            }
            set
            {
                this.uNPAYED_THIRD_OVERDUEField = value;
            }
        }
    }
}

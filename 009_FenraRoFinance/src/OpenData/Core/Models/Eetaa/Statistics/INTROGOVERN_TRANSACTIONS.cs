/*
 * XML shape for a list of transactions. The root element is named after the class, with no
 * namespace, and holds YEAR and MONTH attributes and a TRANSACTIONS wrapper. Each TRANSACTION item
 * in the wrapper carries a type, a KAE code, a date, an AFM and a value as attributes. Both
 * classes are marked AnonymousType, so a generated schema would inline them rather than name
 * separate types.
 */
using System;
using System.Xml.Serialization;

namespace FenraRo.Finance.OpenData.Core.Models.Eetaa.Statistics
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public partial class INTROGOVERN_TRANSACTIONS
    {

        private TRANSACTION[] tRANSACTIONSField;

        private long yEARField;

        private long mONTHField;

        /// <summary>
        /// XmlArrayItem keeps the TRANSACTIONS wrapper. An empty array writes the wrapper with no
        /// items, and a null array omits it.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("TRANSACTION", IsNullable = false)]
        public TRANSACTION[] TRANSACTIONS
        {
            get
            {
                return this.tRANSACTIONSField;
            }
            set
            {
                this.tRANSACTIONSField = value;
            }
        }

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

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public partial class TRANSACTION
    {

        /// <summary>
        /// XmlRoot on TRANSACTION matters only when one is serialized on its own; inside the list,
        /// the item name comes from XmlArrayItem.
        /// </summary>
        private TRANS_TYPES tRANSACTION_TYPEField;

        private string kAEField;

        private DateTime tRANS_DATEField;

        private string aFMField;

        private decimal vALUEField;

        /// <summary>
        /// Written as an attribute whose text comes from the TRANS_TYPES value; an unset field
        /// holds that type's default.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public TRANS_TYPES TRANSACTION_TYPE
        {
            get
            {
                return this.tRANSACTION_TYPEField;
            }
            set
            {
                this.tRANSACTION_TYPEField = value;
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
        /// Date-only, written as yyyy-MM-dd with the time dropped; an unset value stays
        /// DateTime.MinValue.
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
        /// Text kept exactly as assigned; a null value omits the attribute.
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
        /// A decimal written with a dot separator. Its sign is stored as given, and nothing here
        /// adjusts it according to TRANSACTION_TYPE.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal VALUE
        {
            get
            {
                return this.vALUEField;
            }
            set
            {
                this.vALUEField = value;
            }
        }
    }
}

/*
 * Root of the bounds record XML: ACCOUNT_RECORD entries repeat directly under it, with YEAR and
 * MONTH as attributes. MitrooDesmefseonCriteria uses it as its type argument.
 */
using System.Xml.Serialization;

namespace FenraRo.Finance.OpenData.Core.Models.Eetaa.Statistics
{
    [System.SerializableAttribute()]
    public partial class BOUNDS_RECORD
    {

        /// <summary>
        /// NonSerialized affects only formatter-based serialization of these fields. XmlSerializer
        /// reads the public properties, so all three values still appear in the XML.
        /// </summary>
        [System.NonSerialized()]
        private ACCOUNT_RECORD[] aCCOUNT_RECORDField;

        [System.NonSerialized()]
        private long yEARField;

        [System.NonSerialized()]
        private long mONTHField;

        [System.Xml.Serialization.XmlElementAttribute("ACCOUNT_RECORD")]
        public ACCOUNT_RECORD[] ACCOUNT_RECORD
        {
            get
            {
                return this.aCCOUNT_RECORDField;
            }
            set
            {
                this.aCCOUNT_RECORDField = value;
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
}

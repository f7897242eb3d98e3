/*
 * XML shape for payroll expenses. The root element has no namespace, carries YEAR and MONTH
 * attributes, and holds up to seven child elements: MONIMOI, IDAX, IDOX, SYMBASH, DIKHGOROI, STAGE
 * and SPECIAL. The file also declares ErgasiakiSxesiData, an abstract base holding six decimal
 * amounts and an employee count as attributes. It adds an abstract ErgasiakiSxesi value that
 * subclasses must supply and that the XML leaves out.
 */
using System.Xml.Serialization;

namespace FenraRo.Finance.OpenData.Core.Models.Eetaa.Statistics
{
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public partial class PAYROLL_EXPENSES
    {

        /// <summary>
        /// The seven child properties have no XmlElement attribute, so each element takes its
        /// property name; a null one is left out of the XML.
        /// </summary>
        private MONIMOI mONIMOIField;

        private IDAX iDAXField;

        private IDOX iDOXField;

        private SYMBASH sYMBASHField;

        private DIKHGOROI dIKHGOROIField;

        private STAGE sTAGEField;

        private SPECIAL sPECIALField;

        private long yEARField;

        private long mONTHField;

        /// <summary>
        /// A plain property; any child element left null is simply absent, so readers must handle
        /// each of the seven as optional.
        /// </summary>
        public MONIMOI MONIMOI
        {
            get
            {
                return this.mONIMOIField;
            }
            set
            {
                this.mONIMOIField = value;
            }
        }

        public IDAX IDAX
        {
            get
            {
                return this.iDAXField;
            }
            set
            {
                this.iDAXField = value;
            }
        }

        public IDOX IDOX
        {
            get
            {
                return this.iDOXField;
            }
            set
            {
                this.iDOXField = value;
            }
        }

        public SYMBASH SYMBASH
        {
            get
            {
                return this.sYMBASHField;
            }
            set
            {
                this.sYMBASHField = value;
            }
        }

        public DIKHGOROI DIKHGOROI
        {
            get
            {
                return this.dIKHGOROIField;
            }
            set
            {
                this.dIKHGOROIField = value;
            }
        }

        public STAGE STAGE
        {
            get
            {
                return this.sTAGEField;
            }
            set
            {
                this.sTAGEField = value;
            }
        }

        public SPECIAL SPECIAL
        {
            get
            {
                return this.sPECIALField;
            }
            set
            {
                this.sPECIALField = value;
            }
        }

        /// <summary>
        /// YEAR and MONTH are attributes on the root element, stored as long as in the other
        /// documents here.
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
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "", IsNullable = false)]
    public abstract partial class ErgasiakiSxesiData : IErgasiakiSxesiData
    {

        private decimal aPOZHM_SYLLOGField;

        private decimal bASIC_SALARYField;

        private decimal eRGOD_EISFORESField;

        private decimal oVERTIMEField;

        private decimal sYNOLO_EPIDOMATONField;

        private decimal xRONOEPIDOMAField;

        private string eMPLOYEE_COUNTField;

        /// <summary>
        /// XmlIgnore keeps this out of the XML; each subclass returns its own value, so it exists
        /// only in code.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public abstract ErgasiakiSxesi ErgasiakiSxesi { get; }

        /// <summary>
        /// The decimal attributes below are written with a dot separator and stay 0 when unset.
        /// None is computed from another, including SYNOLO_EPIDOMATON.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal APOZHM_SYLLOG
        {
            get
            {
                return this.aPOZHM_SYLLOGField;
            }
            set
            {
                this.aPOZHM_SYLLOGField = value;
            }
        }

        /// <summary>
        /// Stored as given; the class does not add it to ERGOD_EISFORES, OVERTIME or any other
        /// amount.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal BASIC_SALARY
        {
            get
            {
                return this.bASIC_SALARYField;
            }
            set
            {
                this.bASIC_SALARYField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal ERGOD_EISFORES
        {
            get
            {
                return this.eRGOD_EISFORESField;
            }
            set
            {
                this.eRGOD_EISFORESField = value;
            }
        }

        /// <summary>
        /// Independent of BASIC_SALARY, with no rate or hours applied here.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal OVERTIME
        {
            get
            {
                return this.oVERTIMEField;
            }
            set
            {
                this.oVERTIMEField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal SYNOLO_EPIDOMATON
        {
            get
            {
                return this.sYNOLO_EPIDOMATONField;
            }
            set
            {
                this.sYNOLO_EPIDOMATONField = value;
            }
        }

        /// <summary>
        /// The last decimal in the set, stored and written like the others.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public decimal XRONOEPIDOMA
        {
            get
            {
                return this.xRONOEPIDOMAField;
            }
            set
            {
                this.xRONOEPIDOMAField = value;
            }
        }

        /// <summary>
        /// XmlSerializer maps the integer data type to a string property, so the count is held as
        /// text and written as assigned, for example "12".
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
        public string EMPLOYEE_COUNT
        {
            get
            {
                return this.eMPLOYEE_COUNTField;
            }
            set
            {
                this.eMPLOYEE_COUNTField = value;
            }
        }
    }
}

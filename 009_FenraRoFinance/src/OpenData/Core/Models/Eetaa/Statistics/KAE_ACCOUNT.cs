/*
 * One KAE account in INCOMES_COLLECTION, written as an ACCOUNT element with a code and thirteen
 * decimal amounts as attributes. Every property also carries a DataAnnotations Display
 * description, which is metadata only and has no effect on the XML. Values are stored
 * independently, so SUM_CONFIRMED is not computed from HOME_CONFIRMED and OTHER_CONFIRMED.
 * Likewise, the suffixed OVERDUE_DEBTS amounts are not derived from OVERDUE_DEBTS.
 */
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;

namespace FenraRo.Finance.OpenData.Core.Models.Eetaa.Statistics
{
    [System.SerializableAttribute()]
    public partial class KAE_ACCOUNT
    {
        private string kAEField;

        private decimal aPPROVEDField;

        private decimal fORMATTEDField;

        private decimal nOT_CONFIRMED_LISTSField;

        private decimal cONFIRMED_LISTSField;

        private decimal hOME_CONFIRMEDField;

        private decimal oTHER_CONFIRMEDField;

        private decimal sUM_CONFIRMEDField;

        private decimal oVERDUE_DEBTSField;

        private decimal oVERDUE_DEBTS_DTCField;

        private decimal oVERDUE_DEBTS_CMField;

        private decimal oVERDUE_DEBTS_DTC_AO_CMField;

        private decimal cOLLECTEDField;

        private decimal oVERDUE_COLLECTEDField;

        /// <summary>
        /// Only Description is set on Display throughout this class, so GetDescription returns the
        /// label text and GetName returns null.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Display(Description = "ΚΑΕ")]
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
        /// A stored amount; nothing in this class ties it to FORMATTED or to any collected amount.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Display(Description = "Εγκεκριμένος Π/Υ")]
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

        /// <summary>
        /// This carries its own Display description, distinct from APPROVED, so the two columns show
        /// different labels in the UI.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Display(Description = "Διαμορφωμένος Π/Υ")]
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
        /// NOT_CONFIRMED_LISTS and CONFIRMED_LISTS are separate amounts with their own
        /// descriptions, and neither is derived from the other.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Display(Description = "Αβεβαίωτοι Χρηματικοί Κατάλογοι")]
        public decimal NOT_CONFIRMED_LISTS
        {
            get
            {
                return this.nOT_CONFIRMED_LISTSField;
            }
            set
            {
                this.nOT_CONFIRMED_LISTSField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Display(Description = "Βεβαιώσεις Χρηματικών Καταλόγων")]
        public decimal CONFIRMED_LISTS
        {
            get
            {
                return this.cONFIRMED_LISTSField;
            }
            set
            {
                this.cONFIRMED_LISTSField = value;
            }
        }

        /// <summary>
        /// HOME_CONFIRMED and OTHER_CONFIRMED sit beside SUM_CONFIRMED. If a caller wants
        /// SUM_CONFIRMED to equal their sum, for example 100 + 40 = 140, the caller must set it.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Display(Description = "Οίκοθεν Βεβαιώσεις")]
        public decimal HOME_CONFIRMED
        {
            get
            {
                return this.hOME_CONFIRMEDField;
            }
            set
            {
                this.hOME_CONFIRMEDField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Display(Description = "Λοιπές Βεβαιώσεις")]
        public decimal OTHER_CONFIRMED
        {
            get
            {
                return this.oTHER_CONFIRMEDField;
            }
            set
            {
                this.oTHER_CONFIRMEDField = value;
            }
        }

        /// <summary>
        /// Set directly, so changing HOME_CONFIRMED or OTHER_CONFIRMED later leaves this value as
        /// it was.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Display(Description = "Σύνολο Βεβαιώσεων")]
        public decimal SUM_CONFIRMED
        {
            get
            {
                return this.sUM_CONFIRMEDField;
            }
            set
            {
                this.sUM_CONFIRMEDField = value;
            }
        }

        /// <summary>
        /// OVERDUE_DEBTS and its three suffixed variants are independent attributes, each set and
        /// written on its own.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Display(Description = "Ληξιπρόθεσμες οφειλές")]
        public decimal OVERDUE_DEBTS
        {
            get
            {
                return this.oVERDUE_DEBTSField;
            }
            set
            {
                this.oVERDUE_DEBTSField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Display(Description = "Ληξιπρόθεσμες οφειλές για τις οποίες έγινε στέρηση φορολογικής ενημερότητας")]
        public decimal OVERDUE_DEBTS_DTC
        {
            get
            {
                return this.oVERDUE_DEBTS_DTCField;
            }
            set
            {
                this.oVERDUE_DEBTS_DTCField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Display(Description = "Ληξιπρόθεσμες οφειλές για τις οποίες έχουν ληφθεί μέτρα είσπραξης")]
        public decimal OVERDUE_DEBTS_CM
        {
            get
            {
                return this.oVERDUE_DEBTS_CMField;
            }
            set
            {
                this.oVERDUE_DEBTS_CMField = value;
            }
        }

        /// <summary>
        /// Stored on its own; it is not computed from OVERDUE_DEBTS_DTC and OVERDUE_DEBTS_CM.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Display(Description = "Ληξιπρόθεσμες οφειλές για τις οποίες έχουν ληφθεί μέτρα επιδίωξης είσπραξης ή/και έγινε στέρηση φορολογικής ενημερότητας")]
        public decimal OVERDUE_DEBTS_DTC_AO_CM
        {
            get
            {
                return this.oVERDUE_DEBTS_DTC_AO_CMField;
            }
            set
            {
                this.oVERDUE_DEBTS_DTC_AO_CMField = value;
            }
        }

        /// <summary>
        /// COLLECTED and OVERDUE_COLLECTED are kept separately; nothing here relates them to the
        /// confirmed or overdue amounts.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Display(Description = "Εισπράξεις")]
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

        /// <summary>
        /// The last attribute; when unset, it stays 0 like the other amounts and is written with a
        /// dot separator when set.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [Display(Description = "Εισπράξεις Ληξιπρόθεσμων")]
        public decimal OVERDUE_COLLECTED
        {
            get
            {
                return this.oVERDUE_COLLECTEDField;
            }
            set
            {
                this.oVERDUE_COLLECTEDField = value;
            }
        }
    }
}

/*
 * XML-serializable payload of employee rows, plus a request that pairs an ErganiArcheio id with an
 * edited payload. ErgazomenoiEAType is the root element. Its array is written as repeated
 * ErgazomenoiEA elements directly under the root, with no wrapping element. Each row keeps most
 * values as strings. The two amount fields are stored as decimals and exchanged as text through
 * string proxy properties that format and parse with the el-GR culture. ArcheioErganiDmsRequest
 * carries the ErganiArcheio id with the edited ErgazomenoiEAType payload.
 */
using System;
using System.Xml.Serialization;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    /// <summary>
    /// The root has no XML namespace, and IsNullable false means a null root is not written with an
    /// xsi:nil marker.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true)]
    [XmlRoot(Namespace = "", IsNullable = false)]
    public class ErgazomenoiEAType
    {
        /// <summary>
        /// Null until set; a null array writes no ErgazomenoiEA elements.
        /// </summary>
        private ErgazomenoiEATypeErgazomenoiEA[] ergazomenoiEAField;
        
        /// <summary>
        /// XmlElement on an array property flattens it, so each item becomes a sibling
        /// ErgazomenoiEA element.
        /// </summary>
        [XmlElement("ErgazomenoiEA")]
        public ErgazomenoiEATypeErgazomenoiEA[] ErgazomenoiEA
        {
            get
            {
                return this.ergazomenoiEAField;
            }
            set
            {
                this.ergazomenoiEAField = value;
            }
        }
    }

    /// <summary>
    /// A flat row of f_-prefixed values. Most are strings, so dates and codes pass through as text
    /// without validation.
    /// </summary>
    [Serializable()]
    [System.ComponentModel.DesignerCategory("code")]
    [XmlType(AnonymousType = true)]
    public class ErgazomenoiEATypeErgazomenoiEA
    {

        private string f_aaField;
        private string f_afmField;
        private string f_amkaField;
        private string f_amikaField;
        private string f_eponymoField;
        private string f_onomaField;
        private string f_proslipsidateField;        
        /// <summary>
        /// Int properties are read with invariant XML number rules. Element text that is not an
        /// integer fails deserialization, unlike the amount proxies below, which fall back to 0.
        /// </summary>
        private int f_days_rightField;
        private int f_days_receivedField;        
        private string f_commentsField;

        public string f_aa
        {
            get
            {
                return this.f_aaField;
            }
            set
            {
                this.f_aaField = value;
            }
        }

        public string f_afm
        {
            get
            {
                return this.f_afmField;
            }
            set
            {
                this.f_afmField = value;
            }
        }

        public string f_amka
        {
            get
            {
                return this.f_amkaField;
            }
            set
            {
                this.f_amkaField = value;
            }
        }

        public string f_amika
        {
            get
            {
                return this.f_amikaField;
            }
            set
            {
                this.f_amikaField = value;
            }
        }

        public string f_eponymo
        {
            get
            {
                return this.f_eponymoField;
            }
            set
            {
                this.f_eponymoField = value;
            }
        }

        public string f_onoma
        {
            get
            {
                return this.f_onomaField;
            }
            set
            {
                this.f_onomaField = value;
            }
        }

        public string f_proslipsidate
        {
            get
            {
                return this.f_proslipsidateField;
            }
            set
            {
                this.f_proslipsidateField = value;
            }
        }

        public int f_days_right
        {
            get
            {
                return this.f_days_rightField;
            }
            set
            {
                this.f_days_rightField = value;
            }
        }

        public int f_days_received
        {
            get
            {
                return this.f_days_receivedField;
            }
            set
            {
                this.f_days_receivedField = value;
            }
        }

        /// <summary>
        /// XmlIgnore keeps the decimal out of the XML; only its string proxy f_apodoxes is written
        /// and read.
        /// </summary>
        [XmlIgnore()]
        public decimal ApodoxesDecimal { get; set; }

        public string f_apodoxes
        {
            get
            {
                // The el-GR culture uses a comma as its decimal separator, so 1234.5m is written
                // as "1234,5". A new CultureInfo is created on every get and set.
                return ApodoxesDecimal.ToString(System.Globalization.CultureInfo.CreateSpecificCulture("el-GR"));
            }
            set
            {
                // NumberStyles.Any accepts group separators and currency symbols, so "1.234,50"
                // parses to 1234.50. On null or unparsable text TryParse yields 0; the failure is
                // not reported and the amount becomes 0.
                decimal.TryParse(value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CreateSpecificCulture("el-GR"), out decimal apodoxes);
                ApodoxesDecimal = apodoxes;
            }
        }

        [XmlIgnore()]
        public decimal ApodoxesSupDecimal { get; set; }

        /// <summary>
        /// Same decimal-as-el-GR-text handling as f_apodoxes, backed by ApodoxesSupDecimal.
        /// </summary>
        public string f_apodoxes_sup
        {
            get
            {
                return ApodoxesSupDecimal.ToString(System.Globalization.CultureInfo.CreateSpecificCulture("el-GR"));
            }
            set
            {
                decimal.TryParse(value, System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.CreateSpecificCulture("el-GR"), out decimal apodoxesSup);
                ApodoxesSupDecimal = apodoxesSup;
            }
        }

        public string f_comments
        {
            get
            {
                return this.f_commentsField;
            }
            set
            {
                this.f_commentsField = value;
            }
        }
    }

    /// <summary>
    /// Pairs an ErganiArcheio id with the edited payload; Edited is null unless set.
    /// </summary>
    public class ArcheioErganiDmsRequest 
    { 
        public int ArcheioErganiId { get; set; }

        public ErgazomenoiEAType Edited { get; set; }
    }
}

namespace FenraRo.Core.Statics
{
    /// <summary>
    /// Holds reference data for a country. The setters are internal, so only this assembly can fill
    /// in a record.
    /// </summary>
    public class Country
    {
        /// <summary>
        /// Gets the Unique ID for the specific instance
        /// </summary>
        public string Id { get; internal set; }

        /// <summary>
        /// Gets the Description of the of the Country
        /// </summary>
        public string Perigrafi { get; internal set; }

        /// <summary>
        /// Gets the 2 digit Alpha-2 Code of the Country
        /// </summary>
        public string Alpha2Code { get; internal set; }

        /// <summary>
        /// Gets the 3 digit Alpha-3 Code of the Country
        /// </summary>
        public string Alpha3Code { get; internal set; }

        /// <summary>
        /// Gets the Numeric Code of the Country
        /// </summary>
        public int NumericCode { get; internal set; }

        /// <summary>
        /// Gets the VAT code of the Country
        /// </summary>
        public string VatCode
        {
            get
            {
                // Greece is the one exception: the VAT code is "EL" instead of the Alpha-2 code
                // "GR". The comparison is ordinal and case-sensitive, so "gr" is returned
                // unchanged.
                if (this.Alpha2Code == "GR") { return "EL"; };
                // Every other country returns its Alpha-2 code as it stands, including null when
                // none is set.
                return this.Alpha2Code;
            }
        }

        /// <summary>
        /// Gets the Ordering of the specific record
        /// </summary>
        public int Ordering{ get; internal set; }
    }
}

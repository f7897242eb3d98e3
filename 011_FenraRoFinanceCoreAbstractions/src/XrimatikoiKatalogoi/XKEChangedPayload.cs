/*
 * Holds the identifying fields of one catalogue entry plus its catalogue's TelosTag, and the SQL
 * that selects them. QueryString aliases each column to a property name here, so a name-matching
 * mapper can fill instances from its rows.
 */
using System.Xml.Linq;

namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
    public class XKEChangedPayload
    {
        public long Id { get; set; }
        public long KatalogosId { get; set; }
        public long OfeiletisId { get; set; }
        public string TelosTag { get; set; }
        public string AnagnoristikoEggrafisKatalogou { get; set; }
        public string AnagnoristikoKatalogou { get; set; }
        public long? TelosID1 { get; set; }
        public long? TelosID2 { get; set; }
        public long? TelosID3 { get; set; }

        /// <summary>
        /// Parsed again on each read. Value returns the CDATA text, and Trim drops its leading line
        /// break and trailing blanks. The {0} inside IN must be formatted with the id list before
        /// the text is run.
        /// </summary>
        public static string QueryString =>
            XElement.Parse(
            "<entry><![CDATA[\r\n" +
            "SELECT xke.ID Id,\r\n" +
            "xke.XrimatikosKatalogosID KatalogosId,\r\n" +
            "xke.OfiletisID OfeiletisId,\r\n" +
            "xk.TelosTag,\r\n" +
            "xke.AnagnoristikoEggrafisKatalogou,\r\n" +
            "xk.AnagnoristikoKatalogou,\r\n" +
            "xke.TelosID1,\r\n" +
            "xke.TelosID2,\r\n" +
            "xke.TelosID3\r\n" +
            "FROM dbo.XrimatikosKatalogosEggrafes AS XKE\r\n" +
            "INNER JOIN dbo.XrimatikosKatalogos AS XK ON XK.ID = XKE.XrimatikosKatalogosID\r\n" +
            "WHERE xke.ID IN ({0})                                       \r\n                        " +
            "]]></entry>").Value.Trim();
    }
}

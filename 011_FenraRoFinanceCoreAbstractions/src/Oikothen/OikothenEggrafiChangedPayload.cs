/*
 * Shape of the rows read back for changed Oikothen entries. QueryString supplies the SQL that
 * fills it by joining each entry to its parent Oikothen row.
 */
using System.Xml.Linq;

namespace FenraRo.Finance.Core.Abstractions.Oikothen
{
    public class OikothenEggrafiChangedPayload
    {
        public long Id { get; set; }
        public long OikothenId { get; set; }
        public long OfeiletisId { get; set; }
        public string TelosTag { get; set; }
        public long? TelosID1 { get; set; }
        public long? TelosID2 { get; set; }

        public static string QueryString
        {
            get
            {
                // The SQL sits in a CDATA block so it needs no XML escaping. Value returns the raw
                // text and Trim drops the surrounding newlines and spaces. The column aliases
                // match this class's property names. OfeilethsID, TelosTag, TelosID1 and TelosID2
                // come from the parent row, so all entries of one Oikothen share them. {0} is a
                // format placeholder that the caller must fill, for example with string.Format and
                // "1,2,3". An empty id list would give IN ().
                return XElement.Parse(@"<entry><![CDATA[
SELECT OE.OikothenEggrafesID Id,
OE.OikothenID OikothenId,
O.OfeilethsID OfeiletisId,
O.TelosTag,
O.TelosID1,
O.TelosID2
FROM dbo.OikothenEggrafes AS OE
INNER JOIN dbo.Oikothen AS O ON O.OikothenID = OE.OikothenID
WHERE OE.OikothenEggrafesID IN ({0})                                     
                        ]]></entry>").Value.Trim();
            }
        }
    }
}

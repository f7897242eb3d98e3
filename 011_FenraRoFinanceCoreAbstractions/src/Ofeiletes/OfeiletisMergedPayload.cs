/*
 * Holds one source and target id pair and the SQL that loads such pairs from merge backup rows.
 */
using System.Xml.Linq;

namespace FenraRo.Finance.Core.Abstractions.Ofeiletes;
public class OfeiletisMergedPayload
{
    public long SourceOfeiletisId { get; set; }
    public long TargetOfeiletisId { get; set; }

    /// <summary>
    /// Extracts the CDATA text with XElement and trims it, reparsing on every read. {0} takes the
    /// id list for IN. For each source id, RANK over ID descending keeps only the newest 'Merge'
    /// row that has a target. Example: for source 5 with rows ID 10→7 and ID 12→9, the result is
    /// (5, 9).
    /// </summary>
    public static string QueryString
        => XElement.Parse("""
        <entry><![CDATA[
        SELECT SourceOfeiletisId, TargetOfeiletisId  FROM (
        SELECT RANK() OVER (PARTITION BY ob.OfeilethsID ORDER BY ob.ID DESC) rnk, 
            ob.OfeilethsID SourceOfeiletisId, OB.BackupDestOfeilID  TargetOfeiletisId
        FROM dbo.OfeiletesBackup AS OB 
        WHERE ob.BackupReason = 'Merge'
        AND ob.BackupDestOfeilID IS NOT NULL
        AND OB.OfeilethsID IN ({0})
        ) T
        WHERE t.rnk = 1                                     
                                ]]></entry>
        """).Value.Trim();
}

/*
 * Entity linking a Krathsh, through KrathshId in column KratiseisEsodonID, to a long KAID for a
 * given EtosId and short EidosXreosisID.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Finance.Core.Models;

[Table("KratiseisEsodonVSKATable")]
public class KratishEsodonVSKA
{
    [Column("ID")]
    [Key]
    public int Id { set; get; }
    public long KAID { set; get; }

    [Column("EtosID")]
    public int EtosId { set; get; }
    public short EidosXreosisID { get; set; }

    [Column("KratiseisEsodonID")]
    public int KrathshId { set; get; }
    /// <summary>
    /// Auto is required, while apoOikothen may be null.
    /// </summary>
    public bool Auto { get; set; }
    public bool? apoOikothen { set; get; }

    [ForeignKey("KrathshId")]
    public Krathsh Krathsh { set; get; }

}

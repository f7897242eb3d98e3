/*
 * Entity keyed by TrapezikosLogariasmosID that carries TrapezaPerigrafi next to TrapezaID, so each
 * row already holds the Trapeza description.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Finance.Core.Models;
public class TrapezikosLogariasmosView
{
    [Key]
    [Column("TrapezikosLogariasmosID")]
    public int Id { set; get; }
    /// <summary>
    /// Energo and IsMetrita are non-nullable, so their source columns must not yield null.
    /// </summary>
    public bool Energo { set; get; }
    public int TrapezaID { set; get; }
    public string Perigrafi { set; get; }
    [Column("isMetrita")]
    public bool IsMetrita { set; get; }
    public string BIC { set; get; }
    public string IBAN { set; get; }
    public string TrapezikosLogariasmosArithmos { set; get; }
    public string Sxolia { set; get; }
    public string TrapezaPerigrafi { set; get; }

}

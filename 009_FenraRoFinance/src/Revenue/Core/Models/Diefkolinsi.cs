/*
 * Maps a row of the Diefkolinsi table together with two child sets: DosiDiefkolinsis rows in
 * Doseis and Diefkolinsi_Ofeili rows in Ofeiles. Each child set pairs back through a navigation
 * named Diefkolinsi. Like ApodeixhEsodon, it keeps Ofeileths* columns beside OfeilethsID and has a
 * database-computed ComputedAfm.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Revenue.Core.Models;

[Table("Diefkolinsi")]
public class Diefkolinsi
{
    /// <summary>
    /// Only Doseis is created here. Ofeiles stays null on a new instance until it is assigned or
    /// loaded.
    /// </summary>
    public Diefkolinsi()
    {
        Doseis = new List<DosiDiefkolinsis>();
    }

    [Column("ID")]
    [Key]
    public int Id { get; set; }

    [Column("AA")]
    public int AA { get; set; }

    public Guid ProviderKey { get; set; }

    /// <summary>
    /// StartEtosId maps to column EtosXrisisID, and Vima maps to column Bhma.
    /// </summary>
    [Column("EtosXrisisID")]
    public int StartEtosId { get; set; }

    [Column("Bhma")]
    public int Vima { get; set; }

    public long OfeilethsID { get; set; }

    public decimal? EpitokioEKT { get; set; }

    public decimal? PosostoProkatavolis { get; set; }

    public decimal? PosoProkatavolis { get; set; }

    public decimal? ProteinomenoPosoDosis { get; set; }

    public decimal ElaxistoPoso { get; set; }

    public DateTime Hmerominia { get; set; }

    public int ArithmosDoseon { get; set; }

    public string? SenarioPerigrafi { get; set; }

    public string? Nomologia { get; set; }

    [Column("HmLixisProtisDosis")]
    public DateTime? HmLixisProtisDosis { get; set; }

    [Column("isRithmisi")]
    public bool? IsRithmisi { get; set; }

    [Column("isMidenikoEpitokioEnabled")]
    public bool? IsMidenikoEpitokioEnabled { get; set; }

    public string? Aitiologia { get; set; }

    /// <summary>
    /// RootId, EinaiEgkyro and isEkptosiProsafksisisEnabled are virtual, so a derived type can
    /// override them.
    /// </summary>
    [Column("RootID")]
    public virtual int? RootId { get; set; }

    public virtual bool EinaiEgkyro { get; set; }

    public virtual bool? isEkptosiProsafksisisEnabled { get; set; }

    public string OfeilethsEponymia { get; set; }

    public string OfeilethsAFM { get; set; }

    public string OfeilethsXoraAfm { get; set; }

    /// <summary>
    /// The database computes this value, so it is not written on save.
    /// </summary>
    [DatabaseGenerated(DatabaseGeneratedOption.Computed)]
    public string ComputedAfm { get; set; }

    public string OfeilethsOnoma { get; set; }

    public string? OfeilethsEponymo { get; set; }

    public string? OfeilethsKodikos { get; set; }

    public string? OfeilethsDOY { get; set; }

    public string? OfeilethsEpaggelma { get; set; }

    public string OfeilethsOdos { get; set; }

    public string? OfeilethsArithmos { get; set; }

    public string OfeilethsTK { get; set; }

    public string OfeilethsPoli { get; set; }

    public string? OfeilethsTilefono { get; set; }

    [InverseProperty(nameof(Models.DosiDiefkolinsis.Diefkolinsi))]
    public List<DosiDiefkolinsis> Doseis { get; set; }

    /// <summary>
    /// nameof ties this collection to Diefkolinsi_Ofeili.Diefkolinsi, whose ForeignKey attribute
    /// names DiefkolinsiID.
    /// </summary>
    [InverseProperty(nameof(Diefkolinsi_Ofeili.Diefkolinsi))]
    public List<Diefkolinsi_Ofeili> Ofeiles { get; set; }
}

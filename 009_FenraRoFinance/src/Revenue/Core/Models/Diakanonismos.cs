/*
 * Maps a row of the Diakanonismos table and holds its DosiDiakanonismou child rows in Doseis. It
 * keeps its own Ofeileths* columns beside OfeilethsID.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Revenue.Core.Models;

[Table("Diakanonismos")]
public class Diakanonismos
{
    /// <summary>
    /// Doseis starts empty so child rows can be added before the row is saved.
    /// </summary>
    public Diakanonismos()
    {
        Doseis = new List<DosiDiakanonismou>();
    }

    [Column("ID")]
    [Key]
    public int Id { get; set; }

    [Column("AA")]
    public int AA { get; set; }

    public bool EinaiEgkyro { get; set; }

    [Column("EtosXrisisID")]
    public int EtosXrisisId { get; set; }

    /// <summary>
    /// Property Vima maps to column Bhma, so SQL must use Bhma.
    /// </summary>
    [Column("Bhma")]
    public int Vima { get; set; }

    public DateTime Hmerominia { get; set; }

    public string? Aitiologia { get; set; }

    public decimal ElaxistoPoso { get; set; }

    public decimal? PosoProkatavolis { get; set; }

    public long OfeilethsID { get; set; }

    public string OfeilethsEponymia { get; set; }

    public string OfeilethsAFM { get; set; }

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

    /// <summary>
    /// There is no ForeignKey or InverseProperty attribute here, so how Doseis links to this row is
    /// set by EF conventions or model configuration.
    /// </summary>
    public List<DosiDiakanonismou> Doseis { get; set; }
}

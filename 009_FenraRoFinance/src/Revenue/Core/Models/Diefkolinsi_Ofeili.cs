/*
 * Holds one row within a Diefkolinsi and keeps a derived sum, SinolikoPoso, that is not stored.
 * The setters for YpolipoOfeilis, PosoEkptosis, PosoSimetoxisProsafksisis and
 * EkptosiProsafksisisApoProkatavoli round the value to two decimals and then call CalcSynolo. As a
 * result, the sum follows the latest values in whatever order they are set.
 */
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Revenue.Core.Models;

public class Diefkolinsi_Ofeili
{
    [Column("ID")]
    [Key]
    public int Id { get; set; }

    /// <summary>
    /// The class has no properties named DosiXKEID, XrimatikosKatalogosEggrafesID or DiefkolinsiID,
    /// so EF Core keeps these foreign keys as shadow properties.
    /// </summary>
    [ForeignKey("DosiXKEID")]
    public virtual Dosi? DosiXKE { get; set; }

    [ForeignKey("XrimatikosKatalogosEggrafesID")]
    public virtual XrimatikosKatalogosEggrafh XKE { get; set; }

    [ForeignKey("DiefkolinsiID")]
    public virtual Diefkolinsi? Diefkolinsi { get; set; }

    /// <summary>
    /// A value assigned directly here is overwritten by the next call to CalcSynolo.
    /// </summary>
    [NotMapped]
    public virtual decimal SinolikoPoso { get; set; }

    protected decimal? m_PosoEkptosis;
    public virtual decimal? PosoEkptosis
    {
        get
        {
            return m_PosoEkptosis;
        }
        set
        {
            // Rounding uses AwayFromZero, which turns 2.345 into 2.35 and -2.345 into -2.35. A
            // null value stays null.
            m_PosoEkptosis = value != null ? decimal.Round(value.Value, 2, MidpointRounding.AwayFromZero) : null;
            CalcSynolo();
        }
    }

    /// <summary>
    /// PosostoEkptosis, PosostoSimetoxisProsafksisis and the *Arxiko amounts are not used by
    /// CalcSynolo, so changing them leaves SinolikoPoso unchanged.
    /// </summary>
    public virtual decimal? PosostoEkptosis { get; set; }

    public virtual decimal? PosoProsafksisisKEDEArxiko { get; set; } //ΠΡΟΣΑΥΞΗΣΗ ΚΕΔΕ

    public virtual decimal? PosoEpitokiouArxiko { get; set; }        //ΕΠΙΤΟΚΙΑ

    public virtual int? AASymetoxis { get; set; }

    public virtual decimal? PosoProsafksisisArxiko { get; set; }
    public virtual decimal? PosostoSimetoxisProsafksisis { get; set; }

    protected decimal? _PosoSimetoxisProsafksisis;
    public virtual decimal? PosoSimetoxisProsafksisis
    {
        get
        {
            return _PosoSimetoxisProsafksisis;
        }
        set
        {
            _PosoSimetoxisProsafksisis = value != null ? decimal.Round(value.Value, 2, MidpointRounding.AwayFromZero) : null;
            CalcSynolo();
        }
    }

    protected decimal? _EkptosiProsafksisisApoProkatavoli;
    public virtual decimal? EkptosiProsafksisisApoProkatavoli
    {
        get
        {
            return _EkptosiProsafksisisApoProkatavoli;
        }
        set
        {
            _EkptosiProsafksisisApoProkatavoli = value != null ? decimal.Round(value.Value, 2, MidpointRounding.AwayFromZero) : null;
            CalcSynolo();
        }
    }

    protected decimal _YpolipoOfeilis;
    [Column("YpolipoXreosis")]
    public virtual decimal YpolipoOfeilis
    {
        get
        {
            return _YpolipoOfeilis;
        }
        set
        {
            _YpolipoOfeilis = decimal.Round(value, 2, MidpointRounding.AwayFromZero);
            CalcSynolo();
        }
    }

    /// <summary>
    /// Null amounts count as 0. For example, YpolipoOfeilis 100, PosoEkptosis 10,
    /// PosoSimetoxisProsafksisis 5.50 and EkptosiProsafksisisApoProkatavoli 2 give 100 - 10 + 5.50
    /// - 2 = 93.50.
    /// </summary>
    protected virtual void CalcSynolo()
    {
        SinolikoPoso = YpolipoOfeilis - (PosoEkptosis ?? 0)
                                      + (PosoSimetoxisProsafksisis ?? 0)
                                      - (EkptosiProsafksisisApoProkatavoli ?? 0);
    }
}

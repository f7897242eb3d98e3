/*
 * Two record shapes identified by Id and AA. KatastasiMetronEispraxhsDetailDto is a flat row with
 * dates, protocol data, cancellation data and nullable amounts. KatastasiMetronEispraxhsBaseDto
 * holds the header fields that KatastasiMetronEispraxhsDto and KatastasiMetronEispraxhsListDto
 * inherit, and it derives its finalised state from the snapshot id.
 */
namespace FenraRo.Finance.Core.Abstractions.MetraEispraksis;
public class KatastasiMetronEispraxhsDetailDto
{
    public int Id { get; set; }
    public int AA { get; set; }
    public string Aitiologia { get; set; }
    public DateTime? HmerominiaEnarxis { get; set; }
    public DateTime? HmerominiaLixis { get; set; }
    public int? EidosID { get; set; }
    public int? OfeilethsID { get; set; }
    public string AAProtokolou { get; set; }
    public DateTime? HmeromhniaProtokolou { get; set; }
    public string Eponymia { get; set; }
    public bool? Akyromeno { get; set; }
    public string AitiologiaAkyroshs { get; set; }
    public string AFM { get; set; }
    public DateTime? HmeromhniaAkyroshs { get; set; }
    public decimal? Katharo { get; set; }
    public decimal? Prosafksiseis { get; set; }

    /// <summary>
    /// Every amount is nullable, and nothing here ties Synolo to Katharo plus Prosafksiseis, so a
    /// reader must treat null as "no value" rather than zero.
    /// </summary>
    public decimal? Synolo { get; set; }
    public decimal? EispraxeisDiagrafes { get; set; }
    public decimal? EispraxiKatharou { get; set; }
    public decimal? EispraxiProsafxisis { get; set; }
    public decimal? Diagrafes { get; set; }
}

public class KatastasiMetronEispraxhsBaseDto
{
    public int Id { get; set; }
    public int AA { get; set; }
    public string Aitiologia { get; set; }
    public string AAProtokolou { get; set; }
    public DateTime? HmeromhniaProtokolou { get; set; }
    /// <summary>
    /// Unlike the other dates this one is not nullable, so an unset instance carries
    /// DateTime.MinValue.
    /// </summary>
    public DateTime HmeromhniaEkdoshs { get; set; }
    public int? EidosID { get; set; }
    public string EidosPerigrafi { get; set; }
    public bool? IsArsi { get; set; }
    public bool? Akyromeno { get; set; }
    public DateTime? HmeromhniaAkyroshs { get; set; }
    public Guid? snapshotID { get; set; }
    /// <summary>
    /// Computed and read-only: true exactly when snapshotID is null, so a row with any Guid in
    /// snapshotID reports false.
    /// </summary>
    public bool IsOristikopoiimeno => !snapshotID.HasValue;

}

/*
 * Parameter bundle whose constructor sets all seven properties; each property can still be set
 * afterwards.
 */
namespace FenraRo.Finance.myDATA.Core.DTOs;

public class GetAntistoixiseisParams
{
    public GetAntistoixiseisParams(bool isEsoda, long? kAEsodonId, long? kaExodonId, string invoiceType, int? senarioId, bool isVat, decimal? aforaFpa)
    {
        IsEsoda = isEsoda;
        KAEsodonId = kAEsodonId;
        KAExodonId = kaExodonId;
        InvoiceType = invoiceType;
        SenarioId = senarioId;
        IsVat = isVat;
        AforaFPA = aforaFpa;
    }

    public bool IsEsoda { get;  set; }

    public long? KAEsodonId { get;  set; }

    public long? KAExodonId { get;  set; }

    public string InvoiceType { get;  set; }

    public int? SenarioId { get;  set; }

    public bool IsVat { get;  set; }

    public decimal? AforaFPA { get;  set; }


    public override string ToString()
    {
        // Null values print as empty text, so (true, null, 5, "A", null, false, null) gives
        // "True__5_A__False_". Reordering the parts changes every string produced.
        return $"{IsEsoda}_{KAEsodonId}_{KAExodonId}_{InvoiceType}_{SenarioId}_{IsVat}_{AforaFPA}";
    }
}

/*
 * Product search filters: an optional XaraktirismosId, text fields for code, CPV and description,
 * and three nullable flags where null means unset.
 */
namespace FenraRo.Finance.Core.Abstractions.Proionta;

public interface IProiontaSearchCriteria
{
    int? XaraktirismosId { get; set; }
    string Kodikos { get; set; }
    string Cpv { get; set; }
    string Perigrafi { get; set; }

    bool? IsEsoda { get; set; }
    bool? IsExoda { get; set; }
    bool? IsEikoniko { get; set; }
}

/*
 * Four consecutive values from 1 to 4, with no member for 0.
 */
namespace FenraRo.Finance.Revenue.Core.Events
{
    public enum TriplotipoAfora
    {
        XrimatikosKatalogos = 1,
        Veveotiko = 2,
        Apeftheias = 3,
        Logariasmos = 4
    }
}

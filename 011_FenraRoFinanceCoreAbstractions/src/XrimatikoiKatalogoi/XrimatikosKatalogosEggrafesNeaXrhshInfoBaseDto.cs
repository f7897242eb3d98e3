/*
 * Pairs Id with IdProigoumenisXrisis; both are non-nullable longs, so unset values read 0.
 */
namespace FenraRo.Finance.Core.Abstractions.XrimatikoiKatalogoi
{
    public class XrimatikosKatalogosEggrafesNeaXrhshInfoBaseDto
    {
        public long IdProigoumenisXrisis { get; set; }
        public long Id { get; set; }
    }
}

/*
 * Holds an Int32 AkyromenoOikothenId, a string ProeretikiPerigrafi and an optional YpalilosID.
 */
using System;

namespace FenraRo.Finance.Core.Abstractions.Oikothen
{
    public class AkyrosiOikothenMeAkyrotikoRequest
    {
        public Int32 AkyromenoOikothenId { get; set; }
        public string ProeretikiPerigrafi { get; set; }
        public int? YpalilosID { get; set; }
    }
}

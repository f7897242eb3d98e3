/*
 * Pairs an optional Id with three tax-number strings, Afm, XoraAfm and ComputedAfm, as a plain
 * settable record.
 */
namespace FenraRo.Finance.Core.Abstractions.Ofeiletes
{
    public class AfmIdMapping
    {
        public long? Id { get; set; }
        public string Afm { get; set; }
        public string XoraAfm { get; set; }
        public string ComputedAfm { get; set; }
    }
}

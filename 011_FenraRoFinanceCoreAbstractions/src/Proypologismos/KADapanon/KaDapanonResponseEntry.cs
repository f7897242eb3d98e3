/*
 * Data carrier for one KA dapanon row: ids, code, description, year, state, an IsKinoumenos flag
 * and the Proypologisthenta amount.
 */
namespace FenraRo.Finance.Core.Abstractions.Proypologismos.KADapanon
{
    public class KaDapanonResponseEntry
    {
        public long ID { get; set; }
        public string KA { get; set; }
        public string AnalitikiPerigrafi { get; set; }
        public int Etos { get; set; }
        public int KatastasiID { get; set; }
        public bool IsKinoumenos { get; set; }
        public decimal Proypologisthenta { get; set; }
    }
}

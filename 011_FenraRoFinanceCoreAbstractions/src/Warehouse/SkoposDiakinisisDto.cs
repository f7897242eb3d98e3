/*
 * An id and description pair referenced by the SkoposDiakinisisId fields on slips.
 */
namespace FenraRo.Finance.Core.Abstractions.Warehouse
{
    public class SkoposDiakinisisDto
    {
        public int Id { get; set; }
        public string Perigrafi { get; set; }
    }
}

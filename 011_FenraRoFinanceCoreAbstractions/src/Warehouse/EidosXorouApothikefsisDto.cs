/*
 * An id and description pair for a storage-location type.
 */
namespace FenraRo.Finance.Core.Abstractions.Warehouse
{
    public class EidosXorouApothikefsisDto
    {
        public int Id { get; set; }
        public string Perigrafi { get; set; }
    }
}

/*
 * A storage location. Its nullable ParentId points to another location and its nullable ApothikiId
 * points to a warehouse. EidosXorouApothikefsisId is a plain int, and the bool flag reads false
 * until set.
 */
namespace FenraRo.Finance.Core.Abstractions.Warehouse
{
    public class XorosApothikefsisDto
    {
        public int Id { get; set; }
        public int? ParentId { get; set; }
        public int? ApothikiId { get; set; }
        public string Perigrafi { get; set; }
        public int EidosXorouApothikefsisId { get; set; }

        public int? AA { get; set; }
        public string Diefthinsi { get; set; }

        public bool IsXorosXreosisApoxreosis { get; set; }
    }
}

/*
 * An entry with an optional TmimaId. Its nullable ParentId lets entries refer to another entry of
 * the same kind.
 */
namespace FenraRo.Finance.Core.Abstractions.Warehouse
{
    public class SimeioAnalosisDto
    {
        public int Id { get; set; }
        public string Perigrafi { get; set; }
        public int? TmimaId { get; set; }
        public int? ParentId { get; set; }
    }
}

/*
 * One line of that slip: a decimal quantity, text fields and nullable product and XorosExagogisId
 * references. It has no XorosEisagogisId field.
 */
namespace FenraRo.Finance.Core.Abstractions.Warehouse
{
    public class DeltioAnalosisEggrafiDto
    {
        public int Id { get; set; }
        public int? ProionId { get; set; }
        public int DeltioId { get; set; }

        public decimal Posotita { get; set; }

        public string Perigrafi { get; set; }
        public string Kodikos { get; set; }

        public int? XorosExagogisId { get; set; }
    }
}

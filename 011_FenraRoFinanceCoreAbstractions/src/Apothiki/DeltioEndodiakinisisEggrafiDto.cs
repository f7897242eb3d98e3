/*
 * Describes one line of the slip. It carries a decimal quantity, text fields, a nullable product
 * id and two separate nullable location ids, XorosExagogisId and XorosEisagogisId.
 */
namespace FenraRo.Finance.Core.Abstractions.Apothiki
{
    public class DeltioEndodiakinisisEggrafiDto
    {
        public int Id { get; set; }
        public int? ProionId { get; set; }
        /// <summary>
        /// A plain int, so it reads 0 until the parent's id is filled in.
        /// </summary>
        public int DeltioId { get; set; }

        public decimal Posotita { get; set; }

        public string Perigrafi { get; set; }
        public string Kodikos { get; set; }

        public int? XorosExagogisId { get; set; }

        public int? XorosEisagogisId { get; set; }
    }
}

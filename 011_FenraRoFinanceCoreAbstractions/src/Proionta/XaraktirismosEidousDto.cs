/*
 * Data carrier for a XaraktirismosEidous with nullable flags and optional links to tax and book
 * categories.
 */
namespace FenraRo.Finance.Core.Abstractions.Proionta
{
    public class XaraktirismosEidousDto
    {
        public int Id { get; set; }

        /// <summary>
        /// The null! initializer only suppresses the nullable warning; the value stays null at
        /// runtime until assigned.
        /// </summary>
        public string Perigrafi { get; set; } = null!;

        public bool? IsReserved { get; set; }

        public string Prefix { get; set; }

        public int? XaraktirismosForouId { get; set; }

        public bool? IsEikoniko { get; set; }

        public bool? IsEsoda { get; set; }

        public bool? IsExoda { get; set; }

        public int? KatigoriaVivliouExodonId { get; set; }

        public int? KatigoriaVivliouEsodonId { get; set; }
    }
}

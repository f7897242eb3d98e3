/*
 * One bracket row of a yearly tax scale: its bounds, its rate, the taxable amount assigned to the
 * bracket and the tax amount for it.
 */
namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel
{
    public class EkatharismenosForosKlimakesDto
    {
        public int Etos { get; set; }

        public int ForosKlimakaId { get; set; }

        public decimal PosoApo { get; set; }

        public decimal PosoEos { get; set; }

        public decimal Pososto { get; set; }

        public decimal ForologiteoKlimakas { get; set; }

        public decimal PosoForouPouAnalogeiStinKlimaka { get; set; }
    }
}

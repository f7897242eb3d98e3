/*
 * Holds the data for the EidikiFormaYpologismou.FormaForou form. It keeps two lists of
 * EkatharismenosForosKlimakesDto rows, three decimal deductions that SinolikesEkptoseis adds up,
 * and a list of per-calculation EkkatharisisAnaYm rows. Every total is worked out each time it is
 * read and never stored, so it always matches what the lists hold at that moment.
 */
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using System.Collections.Generic;
using System.Linq;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    public class DedomenaFormasYpologismouForou : DedomenaEidikisFormasYpologismouDto
    {
        /// <summary>
        /// Both lists start out empty. If a caller sets either one to null, the sums below still
        /// give 0m because of the null-conditional and the fallback.
        /// </summary>
        public List<EkatharismenosForosKlimakesDto> Klimakes { get; set; } = new List<EkatharismenosForosKlimakesDto>();
        public List<EkatharismenosForosKlimakesDto> KlimakesEidikisEisforas { get; set; } = new List<EkatharismenosForosKlimakesDto>();

        public DedomenaFormasYpologismouForou()
        {
            EidikiFormaYpologismou = EidikiFormaYpologismou.FormaForou;
        }
        public int? PlithosProstateuomenonMelon { get; set; }
        public decimal EkptosiAnapirias { get; set; }
        public decimal EkptosiProstateuomenonMelon { get; set; }
        public decimal EkptosiEtous { get; set; }
        /// <summary>
        /// Computed on each read. For example, 100 + 50 + 25 gives 175.
        /// </summary>
        public decimal SinolikesEkptoseis { get { return EkptosiAnapirias + EkptosiProstateuomenonMelon + EkptosiEtous; } }

        public decimal? MeiosiEkptoseon { get; set; }

        public decimal SinolikοPosoForou => Klimakes?.Sum(x => x.PosoForouPouAnalogeiStinKlimaka) ?? 0m;
        public decimal SinolikοPosoEidikisEisforas => KlimakesEidikisEisforas?.Sum(x => x.PosoForouPouAnalogeiStinKlimaka) ?? 0m;
        
        /// <summary>
        /// EkkatharisisAnaYm has no initializer, so it is null until a caller sets it. Until then
        /// these three totals return 0m.
        /// </summary>
        public decimal TelikoPosoForou => EkkatharisisAnaYm?.Sum(x=>x.Foros) ?? 0m;
        public decimal TelikoPosoEidikisEisforas => EkkatharisisAnaYm?.Sum(x => x.EidikiEisfora) ?? 0m;
        public decimal Forologiteo => EkkatharisisAnaYm?.Sum(x => x.Forologiteo) ?? 0m;

        public List<EkatharismenosForosAnaYpologismoMisthodosias> EkkatharisisAnaYm { get; set; }
    }
}

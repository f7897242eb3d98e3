using System.Collections.Generic;
using System.Threading.Tasks;
using FenraRo.Finance.Core.Abstractions.Proypologismos;

namespace FenraRo.Finance.Proypologismos.Core.Repositories
{
    /// <summary>
    /// Διεπαφή για το repository του Προϋπολογισμού
    /// </summary>
    public interface IProypologismosRepository
    {
        /// <summary>
        /// Επιστρέφει τα αναμορφωτικά του έτους
        /// </summary>
        /// <param name="etosId">O κωδικός του έτους</param>
        /// <param name="includeMiOristikopoiimenes">Εάν true, τότε συμπεριλαμβάνονται και τα μη οριστικοποιημένα. Εάν false, τότε τα μη οριστικοποιημένα δεν συμπεριλαμβάνονται</param>
        /// <returns>Τα αναμορφωτικά του έτους</returns>
        Task<List<AnamorfosiDto>> GetAnamorfoseisByEtosIdAsync(int etosId, bool includeMiOristikopoiimenes);

        /// <summary>
        /// Επιστρέφει το αναμορφωτικό με βάση το id του
        /// </summary>
        /// <param name="id">Το id του αναμορφωτικού</param>
        /// <returns>Το αναμορφωτικό</returns>
        Task<AnamorfosiDto> GetAnamorfosiByIdAsync(int id);
    }
}

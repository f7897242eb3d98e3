/*
 * Declares persistence for GrammatioEispraksis documents, their entries, series, aitiologies and
 * axiografa kinds. SaveAsync returns the saved entity, and SaveChanges is a separate call.
 * AddXreosi builds a GrammatioEispraksisEggrafi from the given parameters.
 */
using FenraRo.Finance.Revenue.Core.Events;
using FenraRo.Finance.Revenue.Core.Models;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenraRo.Finance.Revenue.Core.Repositories
{
    public interface IGrammatioRepository
    {
        Task<GrammatioEispraksis> SaveAsync(GrammatioEispraksis gramEisp);
        /// <summary>
        /// SaveChanges takes no argument, so it persists whatever earlier calls on this repository
        /// left pending.
        /// </summary>
        Task SaveChanges();

        GrammatioEispraksisEggrafi AddXreosi(GrammatioEispraksis gram, GrammatioEggrafiCreateParameters gramEggrPistParams);

        /// <summary>
        /// DeleteEggrafes and DeleteGrammatioById both take a long named value and return nothing.
        /// </summary>
        void DeleteEggrafes(long value);
        void DeleteGrammatioById(long value);
        Task<int> GetMaxAA_Async(int currentEtosId, int seiraID);
        Task<SeiraGramatiou> GetSeiraAsync(int id);
        Task<GrammatioEispraksis> GetByIdAsync(long id);
        Task<IList<SeiraGramatiou>> GetSeiresAsync();

        Task<List<AitiologiaGrammatiou>> GetAitiologiesAsync();
        Task<AitiologiaGrammatiou> GetAitiologiaAsync(int id);
        Task<List<EidosAxiografouEsodon>> GetEidiAxiografonAsync();
        Task<EidosAxiografouEsodon> GetEidosAxiografouAsync(int id);
        Task<GrammatioEispraksis> GetAkyrotikoOfGrammatioAsync(long id);

        /// <summary>
        /// The generic parameter lets a caller choose the DTO type T that a GrammatioEispraksis is
        /// returned as.
        /// </summary>
        Task<T> GetDtoByIdAsync<T>(long id);
    }
}

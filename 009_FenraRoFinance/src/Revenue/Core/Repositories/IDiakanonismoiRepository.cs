/*
 * Declares async reads of Diefkolinsi data and its doses, plus creating a Diefkolinsi. Balances
 * come back as DiakanonismosDto objects, and DosiDiefkolinsis and Diefkolinsi can each be fetched
 * by id.
 */
using FenraRo.Finance.Core.Abstractions.Diakanonismoi;
using FenraRo.Finance.Revenue.Core.Models;
using FenraRo.Finance.Revenue.Core.Models.Views;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenraRo.Finance.Revenue.Core.Repositories;

public interface IDiakanonismoiRepository
{
    /// <summary>
    /// Returns every DiakanonismosDto for one ofeilId, whereas the next method narrows that set to
    /// a single diefkolinsiId.
    /// </summary>
    Task<IList<DiakanonismosDto>> GetYpoloipaDiefkolinseonAsync(long ofeilId);
    Task<DiakanonismosDto> GetYpoloipaDiefkolinsisAsync(long ofeilId, int diefkolinsiId);
    Task<Diefkolinsi> CreateAsync(Diefkolinsi diefkolinsi);
    
    Task<List<DoshDiefkYpoloipoPerOfeiliView>> GetYpoloipoDosisPerOfeilhAsync(int dosiId, int etosId);
    Task<DosiDiefkolinsis> GetDosiDiefkolinsisByIdAsync(int dosiId);
    Task<Diefkolinsi> GetDiefkolinsiByIdAsync(int diefkId);
}

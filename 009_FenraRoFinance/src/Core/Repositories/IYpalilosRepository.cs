/*
 * Reads Ypalilos records: all of them or one by int id, in sync and async forms, plus a
 * parameterless GetCurrentYpalilos whose choice of record is left to the implementation.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FenraRo.Finance.Core.Models;

namespace FenraRo.Finance.Core.Repositories
{
    public interface IYpalilosRepository
    {
        Ypalilos GetCurrentYpalilos();

        List<Ypalilos> GetAll();

        Ypalilos GetYpalilosById(int id);

        Task<List<Ypalilos>> GetAllAsync();

        Task<Ypalilos> GetYpalilosByIdAsync(int id);
    }
}

/*
 * Stores and reads FinanceUser records: all of them, by id and by auth user name in sync and async
 * forms, by user name in async form only, plus async create, update and delete by id.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FenraRo.Finance.Core.Models;

namespace FenraRo.Finance.Core.Repositories
{
    public interface IXristesRepository
    {
        List<FinanceUser> GetAll();

        FinanceUser GetXristisById(int id);

        FinanceUser GetXristisByAuthUsername(string authUserName);

        Task<List<FinanceUser>> GetAllAsync();

        Task<FinanceUser> GetXristisByIdAsync(int id);

        Task<FinanceUser> GetXristisByUsernameAsync(string userName);

        Task<FinanceUser> GetXristisByAuthUsernameAsync(string authUserName);

        Task<FinanceUser> CreateAsync(FinanceUser entity);

        Task UpdateAsync(FinanceUser entity);

        Task DeleteAsync(int id);
    }
}

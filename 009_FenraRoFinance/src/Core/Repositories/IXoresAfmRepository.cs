/*
 * Reads XoraAfm records by int id, by string kodikos, or all at once, offering each lookup in both
 * a synchronous and a Task-returning form.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using FenraRo.Finance.Core.Models;

namespace FenraRo.Finance.Core.Repositories
{
    public interface IXoresAfmRepository
    {
        XoraAfm GetXoraAfmById(int id);

        List<XoraAfm> GetAll();

        Task<List<XoraAfm>> GetAllAsync();

        Task<XoraAfm> GetXoraAfmByIdAsync(int id);

        XoraAfm GetXoraAfmByKodikos(string kodikos);

        Task<XoraAfm> GetXoraAfmByKodikosAsync(string kodikos);
    }
}

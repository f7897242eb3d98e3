/*
 * Declares per-etosId reads: a string-keyed decimal map and a ProkatavoliConfiguration.
 */
using System.Collections.Generic;
using FenraRo.Finance.Revenue.Core.Models;

namespace FenraRo.Finance.Revenue.Core.Repositories
{
    public interface IProkatavolesRepository
    {
        IDictionary<string, decimal> GetAllProkatavoles(int etosId);
        ProkatavoliConfiguration GetConfiguration(int etosId);
    }
}

/*
 * Declares a single synchronous read of all KrathshOikothen rows for one etosId.
 */
using FenraRo.Finance.Revenue.Core.Models;
using System.Collections.Generic;

namespace FenraRo.Finance.Revenue.Core.Repositories;

public interface IKrathseisRepository
{
    ICollection<KrathshOikothen> GetKrathseisOikothen(int etosId);
}

/*
 * Extends IEidopoiitirioCreator with two methods: one records a list of long ids under an int aa,
 * and one returns a decimal total for an aa.
 */
using FenraRo.Finance.Revenue.Core.Events;
using FenraRo.Finance.Revenue.Core.Models;

using System.Collections.Generic;

namespace FenraRo.Finance.Revenue.Core.Repositories;
public interface IDummyEidopoiitirioCreator : IEidopoiitirioCreator
{
    void AddAATrapezas(int aa, IList<long> aaTrapOfeilIDs);
    decimal GetSynolo(int aa);
}

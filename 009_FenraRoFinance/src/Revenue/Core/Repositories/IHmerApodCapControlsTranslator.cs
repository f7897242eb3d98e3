/*
 * Declares one operation that maps a DateTime to another, given an optional troposProsafksisisID.
 */
using System;

namespace FenraRo.Finance.Revenue.Core.Repositories;
public interface IHmerApodCapControlsTranslator
{
    DateTime Translate(DateTime d, int? troposProsafksisisID);
}

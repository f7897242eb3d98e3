/*
 * Empty subclass of FinanceBankOptions whose only addition is the CacheTag
 * "AlphaBankIrisPaymentOptions".
 */
using FenraRo.Core.EntityFramework.OptionDefinition;

namespace FenraRo.Finance.Core.Models.Options
{
    [OptDefinition(CacheTag = "AlphaBankIrisPaymentOptions")]
    public class FinanceAlphaBankIrisPaymentOptions : FinanceBankOptions
    {
        public FinanceAlphaBankIrisPaymentOptions() { }


        
    }
}

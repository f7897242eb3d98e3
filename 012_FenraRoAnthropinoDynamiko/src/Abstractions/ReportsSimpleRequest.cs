/*
 * Concrete filter form adding nothing, so only inherited properties are reflected.
 */
namespace FenraRo.AnthropinoDynamiko.Abstractions
{
    public class ReportsSimpleRequest : AbstractFiltersFormRequest
    {
        public ReportsSimpleRequest()
        {
        }
    }
}

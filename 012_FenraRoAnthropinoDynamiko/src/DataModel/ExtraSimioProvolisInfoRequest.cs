/*
 * Bundles an ExtraSimioProvolis flag value and an HrApp value into one request object.
 */
namespace FenraRo.AnthropinoDynamiko.DataModel
{
    public class ExtraSimioProvolisInfoRequest
    {
        public ExtraSimioProvolis ExtraSimioProvolis { get; set; }
        public HrApp HrApp { get; set; }
    }
}

/*
 * Request body holding one integer, ParastatikoID, and nothing else.
 */
namespace FenraRo.Finance.Core.Abstractions.XEP
{
	public class CreatXepSimpleRequest
    {
        public int ParastatikoID { get; set; }
    }
}

/*
 * Declares an empty class with no members, so an instance carries no data.
 */
namespace FenraRo.Finance.Core.Abstractions.Warehouse
{
    public class DeltioEksagogisDto
    {
    }
}

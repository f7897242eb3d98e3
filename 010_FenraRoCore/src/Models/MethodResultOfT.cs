/*
 * MethodResult extended with one returned value, held in Model.
 */
namespace FenraRo.Core.Models;

public class MethodResult<T> : MethodResult
{
    public T Model { get; set; }
}

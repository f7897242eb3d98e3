/*
 * Two Id contracts: one fixed to int, one with a generic key type.
 */
namespace FenraRo.Core.Domain
{
    public interface IHasId
    {
         int Id { get; set; }
        
    }
    public interface IHasId<T>
    {
         T Id { get; set; }
        
    }
}

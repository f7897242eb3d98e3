namespace FenraRo.Finance.Core.Exceptions;

/// <summary>
/// Raised when no entity of the given type has the given id.
/// </summary>
public class EntityNotFoundException : Exception
{
    public EntityNotFoundException(Type entityType, object id)
        : base($"There is no entity {entityType.FullName} with id = {id}")
    {
    }
}

/*
 * Marks a DTO with its entity, given as a Type or as a name resolved by reflection; GetEntityType
 * caches what it resolves in the fields, so later calls on the same instance skip the lookup.
 */
using System;

namespace FenraRo.Core.Models;

public class EntityTypeAttribute : Attribute
{
    protected Type _entityType;
    protected string _entityName;
    protected string _assemblyName;

    public EntityTypeAttribute(string entityName)
    {
        _entityName = entityName;
    }

    public EntityTypeAttribute(string entityName, string assemblyName)
    {
        _entityName = entityName;
        _assemblyName = assemblyName;
    }

    public EntityTypeAttribute(Type entityType)
    {
        _entityType = entityType;
    }

    public virtual Type GetEntityType(Type dtoType)
    {
        if (_entityType != null) return _entityType;
        if (_assemblyName != null)
            _entityType = Type.GetType($"{_assemblyName}.{_entityName}, {_assemblyName}");
        else
        {
            _assemblyName = dtoType.Namespace;
            _entityType = Type.GetType($"{_assemblyName}.{_entityName}, {_assemblyName}");
            if (_entityType == null)
            {
                // Example: namespace A.B.Dtos with entity Foo is tried first as A.B.Dtos.Foo in
                // assembly A.B.Dtos, then as A.B.DataModel.Foo in assembly A.B.DataModel.
                _assemblyName = dtoType.Namespace.Substring(0, dtoType.Namespace.LastIndexOf(".")) + ".DataModel";
                _entityType = Type.GetType($"{_assemblyName}.{_entityName}, {_assemblyName}");
            }
        }

        return _entityType;
    }
}

/*
 * Finds the entity type for a DTO type by building assembly-qualified names and passing them to
 * Type.GetType, storing a hit in the inherited _entityType field. With an explicit assembly name,
 * only that name is tried. Otherwise it tries the DTO's namespace, then a sibling DataModel
 * namespace, then a ProsopikoApp variant.
 */
using FenraRo.Core.Models;

namespace FenraRo.AnthropinoDynamiko.DomainLogic
{
    public class HrEntityTypeAttribute : FenraRo.Core.Models.EntityTypeAttribute
    {
        public HrEntityTypeAttribute(string entityName) : base(entityName)
        { }

        public HrEntityTypeAttribute(string entityName, string _assemblyName) : base(entityName, _assemblyName)
        { }

        public HrEntityTypeAttribute(Type entityType) : base(entityType)
        {}

        public override Type GetEntityType(Type dtoType) 
        {
            // A found type is reused, but null is not cached; _assemblyName keeps its last
            // attempted value, so the next call tries only that name.
            if (_entityType != null) return _entityType;

            if (_assemblyName!=null)
                _entityType = Type.GetType($"{_assemblyName}.{_entityName}, {_assemblyName}");
            else
            {
                _assemblyName = dtoType.Namespace;
                _entityType = Type.GetType($"{_assemblyName}.{_entityName}, {_assemblyName}");
                if (_entityType == null)
                {
                    // For namespace A.B.Dtos this gives A.B.DataModel; a namespace without a dot
                    // makes LastIndexOf return -1, and Substring then throws.
                    _assemblyName = dtoType.Namespace.Substring(0, dtoType.Namespace.LastIndexOf("."))+".DataModel";
                    _entityType = Type.GetType($"{_assemblyName}.{_entityName}, {_assemblyName}");
                }
                if (_entityType== null && _assemblyName.Contains("MisthodosiaApp"))
                {
                    _assemblyName = _assemblyName.Replace("MisthodosiaApp", "ProsopikoApp");
                    _entityType = Type.GetType($"{_assemblyName}.{_entityName}, {_assemblyName}");
                }
            }

            return _entityType;
        }
    }
}

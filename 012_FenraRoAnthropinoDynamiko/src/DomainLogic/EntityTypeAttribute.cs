/*
 * Maps a DTO class to its entity type, either given directly as a Type or named with an optional
 * assembly name. GetEntityType resolves a name only when first asked and stores a found type in
 * the attribute, so later calls return it at once.
 */
using System;

namespace FenraRo.AnthropinoDynamiko.DomainLogic
{
    public class EntityTypeAttribute : Attribute
    {
        private Type? entityType;
        private string entityName;
        private string assemblyName;
        public EntityTypeAttribute(string entityName)
        {
            this.entityName = entityName;
        }
        public EntityTypeAttribute(string entityName, string assemblyName)
        {
            this.entityName = entityName;
            this.assemblyName = assemblyName;
        }
        public EntityTypeAttribute(Type entityType)
        {
            this.entityType = entityType;
        }
        public Type GetEntityType(Type dtoType)
        {
            if (entityType != null)
            {
                return entityType;
            }
            // Every lookup assumes the namespace and the assembly have the same name, as in
            // "N.Entity, N"; Type.GetType returns null when the type is not found.
            if (assemblyName != null)
            {
                entityType = Type.GetType($"{assemblyName}.{entityName}, {assemblyName}");
            }
            else
            {
                // assemblyName is overwritten here, so when nothing is found a later call takes
                // the branch above with the last name tried.
                assemblyName = dtoType.Namespace;
                entityType = Type.GetType($"{assemblyName}.{entityName}, {assemblyName}");
                if (entityType == null)
                {
                    // For ConfigurationGroupDto, the first try was
                    // FenraRo.AnthropinoDynamiko.Configuration.ConfigurationGroup. This try is
                    // FenraRo.AnthropinoDynamiko.DataModel.ConfigurationGroup.
                    assemblyName = dtoType.Namespace.Substring(0, dtoType.Namespace.LastIndexOf(".")) + ".DataModel";
                    entityType = Type.GetType($"{assemblyName}.{entityName}, {assemblyName}");
                }
                if (entityType == null) 
                {
                    if (assemblyName.Contains("MisthodosiaApp"))
                    {
                        assemblyName = assemblyName.Replace("MisthodosiaApp", "ProsopikoApp");
                        entityType = Type.GetType($"{assemblyName}.{entityName}, {assemblyName}");
                    }
                }
            }
            return entityType;
        }
    }
}

/*
 * DTO for one configuration option, which EntityType maps to an entity named ConfigurationOption.
 * Value is held as a string whatever the ConfigurationType is. ConfigurationGroupId matches the
 * string Id of its group, and Ordering defaults to 999.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.Configuration
{
    [EntityType("ConfigurationOption")]
    public class ConfigurationOptionDto : EntityDto<string>
    {          
        public string Description { get; set; }
        public string Comment { get; set; }
        public ConfigurationType ConfigurationType { get; set; }
        public string Value { get; set; }        
        public string ConfigurationGroupId { get; set; }
        public int Ordering { get; set; } = 999;
    }
}

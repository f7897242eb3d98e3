/*
 * DTO for a group of configuration options; the EntityType attribute maps it to an entity named
 * ConfigurationGroup, and Ordering defaults to 999.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.Configuration
{
    [EntityType("ConfigurationGroup")]
    public class ConfigurationGroupDto : EntityDto<string> 
    {
        public string Description { get; set; }        
        public List<ConfigurationOptionDto> ConfigurationOptions { get; set; }
        public int Ordering { get; set; } = 999;
    }
}

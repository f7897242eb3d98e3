/*
 * Defines a settable holder that groups configuration option items under a key and a label, with
 * an integer used to order the groups.
 */
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.Configuration;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Diaxeirisi.Options
{
    public class GroupedConfigurationOption
    {
        public string GroupKey { get; set; }
        public string GroupLabel { get; set; }

        public List<ConfigurationOptionDto> Items { get; set; }

        // just to sort the groups :-)
        public int Ordering { get; set; }
    }
}

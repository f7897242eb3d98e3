/*
 * Assignment modes, bulk or individual, with Greek display labels in Description attributes.
 */
using System.ComponentModel;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Vardiologio
{
    public enum AnathesiApoListaMode
    {
        [Description("Μαζική")]
        Maziki,
        [Description("Ατομική")]
        Atomiki
    }
}

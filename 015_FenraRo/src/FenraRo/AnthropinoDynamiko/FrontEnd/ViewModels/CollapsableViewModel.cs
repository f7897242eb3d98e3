/*
 * Pairs a model with a collapsed flag; the derived class adds a nullable decimal and a list of
 * string and optional date pairs.
 */
#region

using FenraRo.AnthropinoDynamiko.Utilities;

#endregion

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;

public class CollapsableViewModel<T>
{
    public bool IsCollapsed { get; set; }
    public T Model { get; set; }
}

public class CollapsableMelosModel<T> : CollapsableViewModel<T>
{
    public decimal? PosostoEnergisAnapirias { get; set; }

    public List<Pair<string, DateTime?>> EnergaPtyxia { get; set; }
}

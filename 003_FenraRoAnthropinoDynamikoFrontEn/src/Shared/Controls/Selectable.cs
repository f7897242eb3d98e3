/*
 * Pairs an item with a mutable selection flag, which starts false, for selectable lists.
 */
namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Shared.Controls;

public class Selectable<TItem>
{
    public Selectable(TItem item)
    {
        Item = item;
    }

    public TItem Item { get; set; }
    public bool IsSelected { get; set; }
}

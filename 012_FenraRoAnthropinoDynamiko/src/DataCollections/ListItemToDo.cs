/*
 * Pairs an item with a ListItemToDoAction; the parameterless constructor leaves Action at its
 * default value.
 */
using FenraRo.AnthropinoDynamiko.DataModel;

namespace FenraRo.AnthropinoDynamiko.DataCollections
{
    public class ListItemToDo<T>
    {
        public ListItemToDo(ListItemToDoAction action)
        {
            Action = action;
        }
        public ListItemToDo() { }


        public T Item { get; set; }

        public ListItemToDoAction Action { get; set; }
    }
}

/*
 * Marks a list item change as Insert (0) or Delete (1).
 */
namespace FenraRo.AnthropinoDynamiko.DataModel
{
    public enum ListItemToDoAction
    {
        Insert,
        Delete
    }
 

 
}

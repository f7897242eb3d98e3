/*
 * Counts for one progress report: all items, created and updated, plus a finished flag.
 */
namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;

public class ApografiProgressStepDto
{
    public int AllItemsCount { get; set; }
    public int ItemsCreated { get; set; }
    public int ItemsUpdated { get; set; }
    public bool Finished { get; set; }
}

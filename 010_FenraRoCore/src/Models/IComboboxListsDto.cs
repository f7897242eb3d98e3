/*
 * Names a list and holds its selected value as any object.
 */
namespace FenraRo.Core.Models
{
    public interface IComboboxListsDto
    {
        string ListName { get; set; }
        object  SelectedValue { get; set; }
    }
}

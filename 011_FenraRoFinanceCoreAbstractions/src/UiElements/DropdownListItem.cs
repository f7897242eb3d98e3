/*
 * Generic id-and-text pair; the only constructor requires both values.
 */
namespace FenraRo.Finance.Core.Abstractions.UiElements;

public class DropdownListItem<TId>
{
    public TId Id { get; set; }

    public string Perigrafi { get; set; }

    public DropdownListItem(TId id, string text)
    {
        Id = id;
        Perigrafi = text;
    }
}

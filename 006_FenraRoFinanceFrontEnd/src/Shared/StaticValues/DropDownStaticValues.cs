/*
 * Holds one shared list of the two boolean choices, true and false, each paired with its Greek
 * display label for dropdowns.
 */
using FenraRo.Finance.Core.Abstractions.UiElements;

namespace FenraRo.Finance.FrontEnd.Shared.StaticValues;

public static class DropDownStaticValues
{
    public static List<DropdownListItem<bool>> IsFisikoProsopoOptions = new()
    {
        new DropdownListItem<bool>(true, "Φυσικό Πρόσωπο"),
        new DropdownListItem<bool>(false, "Νομικό Πρόσωπο"),
    };
}

/*
 * Int-valued combobox item with a constructor that sets value and display text in one call.
 */
using FenraRo.Core.Models;

namespace FenraRo.Auth.Core.Model.Dtos;

public class ComboboxItemDto : ComboboxItemDto<int>
{
    public ComboboxItemDto()
    {
    }

    public ComboboxItemDto(int value, string displayText)
    {
        Value = value;
        DisplayText = displayText;
    }
}

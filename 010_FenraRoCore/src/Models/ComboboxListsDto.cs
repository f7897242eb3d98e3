/*
 * Pairs a named list of combobox items with the selected value, which is stored as object so it
 * need not match the item type; List stays null until assigned.
 */
using FenraRo.Core.Models.Enums;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace FenraRo.Core.Models;

public class ComboboxListsDto<T> : IComboboxListsDto
{
    public string ListName
    {
        get;
        set;
    }

    public object SelectedValue
    {
        get;
        set;
    }

    public List<ComboboxItemDto<T>> List
    {
        get;
        set;
    }

}

public class ComboboxListsDto : IComboboxListsDto
{
    public string ListName
    {
        get;
        set;
    }

    public object SelectedValue
    {
        get;
        set;
    }

    public List<ComboboxItemDto> List
    {
        get;
        set;
    }

}

/*
 * Holds a named list of combobox items with a selected value; the non-generic form uses string
 * values.
 */
using FenraRo.Core.Models;
using System.Collections.Generic;

namespace FenraRo.Auth.Core.Model.Dtos;

public class ComboboxListsDto<T> : IDto
{
    public string ListName { get; set; }

    public List<ComboboxItemDto<T>> List { get; set; }

    /// <summary>
    /// Typed as object, so it can hold a value of any type, not only T.
    /// </summary>
    public object SelectedValue { get; set; }
}

public class ComboboxListsDto : ComboboxListsDto<string>
{

}

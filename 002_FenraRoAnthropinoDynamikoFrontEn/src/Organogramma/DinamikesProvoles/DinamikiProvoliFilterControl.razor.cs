/*
 * Renders one dynamic filter field and reports its value to the parent as a PropertyFilter keyed
 * by the filter's ParameterName. On initialization, a checkbox filter reports an initial "0", and
 * select or multi-select filters load their option pairs over HTTP from the filter's source URL. A
 * multi-select with a default value is preselected and reported at once. Each change handler turns
 * its control's value into a string and invokes OnFilterChanged.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.Utilities;

using Microsoft.AspNetCore.Components;

using Telerik.Blazor;

using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services.Http;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.DinamikesProvoles;

[Layout(typeof(MainLayout))]
public partial class DinamikiProvoliFilterControl : ComponentBase
{
    [Parameter]
    public DinamikiProvoliFilterDto Filtro
    {
        get; set;
    } = default!;

    [Parameter]
    public EventCallback<PropertyFilter> OnFilterChanged
    {
        get; set;
    }

    [Inject]
    public DinamikesProvolesHttpService DinamikesProvolesHttpService
    {
        get; set;
    } = default!;

    private DateTime? datePickerValue;
    private bool? switchValue = false;
    private List<Pair<int, string>>? SelectPairs;
    public List<int> SelectedFromSelect { get; set; } = default!;

    protected override async Task OnInitializedAsync()
    {
        // Passing null yields "0", so a checkbox filter is reported as off before the user touches
        // the switch.
        if (Filtro.TyposPediou == ConfigurationType.Checkbox)
        {
            await OnTelerikSwitchChanged(null);
        }

        if (Filtro.TyposPediou == ConfigurationType.Select || Filtro.TyposPediou == ConfigurationType.MultiSelect)
        {

            SelectPairs = await DinamikesProvolesHttpService.GetDynamicFilterData(Filtro.UrlPigisDedomenon);

            // Only a multi-select restores a default, and the parsed list is reported immediately
            // so the parent's filter matches the preselected items.
            if (Filtro.TyposPediou == ConfigurationType.MultiSelect && !string.IsNullOrEmpty(Filtro.ProepilegmeniTimi))
            {
                SelectedFromSelect = FilterHelper.GetFilterListFromValue<int>(Filtro.ProepilegmeniTimi);

                await OnMultiSelectFilterChanged();
            }

        }

    }

    private async Task OnTelerikDatePickerChanged(object theUserInput)
    {
        var selectedDate = (DateTime?)theUserInput;

        if (selectedDate.HasValue)
        {
            // Dates go out in yyyy-MM-dd form, and a cleared picker sends an empty string instead.
            await OnFilterChanged.InvokeAsync(new PropertyFilter(Filtro.ParameterName, selectedDate.Value.ToString("yyyy-MM-dd")));
        }
        else
        {
            await OnFilterChanged.InvokeAsync(new PropertyFilter(Filtro.ParameterName, ""));
        }
    }

    private async Task OnTelerikDateYearPickerChanged(object theUserInput)
    {
        var selectedDate = (DateTime?)theUserInput;

        if (selectedDate.HasValue)
        {
            // Only the four-digit year of the picked date is sent.
            await OnFilterChanged.InvokeAsync(new PropertyFilter(Filtro.ParameterName, selectedDate.Value.ToString("yyyy")));
        }
        else
        {
            await OnFilterChanged.InvokeAsync(new PropertyFilter(Filtro.ParameterName, ""));
        }
    }

    private async Task OnTelerikSwitchChanged(object? theUserInput)
    {
        var switchState = (bool?)theUserInput;

        // Null and false both map to "0", and only true maps to "1".
        string newValue = switchState.HasValue && switchState.Value == true ? "1" : "0";

        // Unlike the other handlers, this one checks for a subscriber because it also runs from
        // OnInitializedAsync.
        if (OnFilterChanged.HasDelegate)
        {
            await OnFilterChanged.InvokeAsync(new PropertyFilter(Filtro.ParameterName, newValue));
        }
    }

    private async Task OnMultiSelectFilterChanged()
    {
        // The whole current selection is serialized on every change, not just the item that
        // changed.
        await OnFilterChanged.InvokeAsync(new PropertyFilter(Filtro.ParameterName, SelectedFromSelect.EnumerableToPropertyFilterValue()));
    }
}

/*
 * Keeps one item of Data marked as selected and reports each choice through SelectionChanged. On
 * init the input is checked, and the item already marked, or else the first item, is taken as the
 * default and emitted once. A click clears the flag on every other item, rebuilds Data with the
 * chosen item first, re-renders and emits it.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;

using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;

public partial class EgMultiToggleButton
{
    [Parameter]
    public EventCallback<EgMultiToggleButtonEventArgs> SelectionChanged { get; set; }

    [Parameter]
    public IEnumerable<EgMultiToggleButtonEventArgs> Data { get; set; }

    [Parameter]
    public string HorizontalAlignment { get; set; } = "Right";

    [Parameter]
    public string Label { get; set; }

    [Parameter]
    public string Class { get; set; } = "w-100";

    /// <summary>
    /// Any value other than "Left" or "Center", null included, falls to the end alignment.
    /// </summary>
    public string JustifyContent
        => HorizontalAlignment switch
        {
            "Left" => "justify-content-start",
            "Center" => "justify-content-center",
            _ => "justify-content-end"
        };

    protected override async Task OnInitializedAsync()
    {
        // Check data before we init
        CheckInputData();

        EgMultiToggleButtonEventArgs defaultSelection
            = Data.FirstOrDefault(ps => ps.IsSelected);

        if (defaultSelection is null)
        {
            // CheckInputData has already made sure Data is not empty, so this yields the first
            // item and not null.
            defaultSelection = Data.FirstOrDefault();
            defaultSelection.IsSelected = true;
        }

        StateHasChanged();

        // The default is emitted even when it was already marked, so the parent learns the
        // starting value.
        await SelectionChanged.InvokeAsync(defaultSelection);
    }

    private async Task OnSelectionChanged(bool currSelectedState, EgMultiToggleButtonEventArgs selectedItem)
    {
        // currSelectedState is always true ... javascript component constraints
        // We need to:
        //      Set Data IsSelected off for all except for selectedItem
        //      Must set selectedItem IsSelected = true

        // Backup Data members to Local
        var others          = Data.Where(ps => ps.Value != selectedItem.Value);
        // Single depends on unique Values, which CheckInputData enforces; a value not found in
        // Data throws.
        EgMultiToggleButtonEventArgs selected
                            = Data.Single(ps => ps.Value == selectedItem.Value);
        selected.IsSelected = true;

        // Turn off Selection of other components
        foreach (EgMultiToggleButtonEventArgs o in others)
            o.IsSelected = false;

        // Reconstruct Data
        Data = new List<EgMultiToggleButtonEventArgs>() { selected };
        // The chosen item moves to the front: for items A, B, C, clicking C leaves Data as C, A,
        // B.
        Data = Data.Concat(others);

        StateHasChanged();

        // Emit SelectionChanged Event
        await SelectionChanged.InvokeAsync(selected);
    }

    private void CheckInputData()
    {
        if (Data is null || Data.Count() == 0)
            throw new ArgumentException("No Data Provided for EgMultiToggleButton");

        // Values x, y, x give the groups (x, 2) and (y, 1), and the count of 2 raises the
        // exception below.
        IEnumerable<(string Key, int Count)> duplicatesGroup = Data.GroupBy(v => v.Value).Select(g => (g.Key, g.Count()));

        if(duplicatesGroup.Any(g => g.Count > 1))
            throw new ArgumentException("Values in Data must be Unique");
    }
}

using FenraRo.Finance.FrontEnd.ViewModels;
using Microsoft.AspNetCore.Components;

namespace FenraRo.Finance.FrontEnd.Shared.Controls;

/// <summary>
/// The bar above a detail form: the caller's fragments on the left and on the right, with the
/// drop-downs of its actions, prints and tabs beside the right ones.
/// </summary>
public partial class EgDetailActionBar
{
    [Parameter] public ICollection<MenuItem> EnergeiesMenu { get; set; }
    [Parameter] public Func<MenuItem, Task> OnEnergeiesMenuItemClicked { get; set; }
    [Parameter] public ICollection<MenuItem> EktyposeisMenu { get; set; }
    [Parameter] public Func<MenuItem, Task> OnEktyposeisMenuItemClicked { get; set; }
    [Parameter] public ICollection<MenuItem> TabsMenu { get; set; }
    [Parameter] public Func<MenuItem, Task> OnTabsMenuItemClicked { get; set; }
    [Parameter] public RenderFragment LeftAdditionalFragments { get; set; }
    [Parameter] public RenderFragment RightAdditionalFragments { get; set; }
}

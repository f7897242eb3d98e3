/*
 * Authorized list component, shown in the layout picked by LayoutChooser, that extends
 * AdeiologioListBase with filter and view-mode parameters from its parent. IsSettingUpFilters
 * supports two-way binding by reporting changes through IsSettingUpFiltersChanged, and
 * initialization sets the subset length to 7 before the base setup runs.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;

using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.DataModel;

#nullable disable
namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio.Kiosk;

[Authorize]
[Layout(typeof(LayoutChooser))]
public partial class AdeiologioListKiosk : AdeiologioListBase
{
    #region Parameters

    [Parameter] public EventCallback<PropertyFilter> FilterChanged { get; set; }
    [Parameter] public EventCallback<PropertyFilter[]> FiltersChanged { get; set; }
    [Parameter] public OrganogrammaFiltersDto SelectedOrganogrammaFilters { get; set; }
    [Parameter] public int SelectedViewMode { get; set; }

    private bool _isSettingUpFilters;

    [Parameter]
    public bool IsSettingUpFilters
    {
        get => _isSettingUpFilters;
        set
        {
            // Returning on an unchanged value keeps the parent from being notified when it passes
            // the same value back in.
            if (_isSettingUpFilters == value)
                return;

            _isSettingUpFilters = value;
            IsSettingUpFiltersChanged.InvokeAsync(_isSettingUpFilters);
        }
    }

    [Parameter] public EventCallback<bool> IsSettingUpFiltersChanged { get; set; }
    [Parameter] public string SelectedFiltersMode { get; set; }

    #endregion

    #region Overrides

    protected override void OnInitialized()
    {
        // This comes before base.OnInitialized, so any base setup that reads SubsetRequest already
        // sees a length of 7.
        SubsetRequest.Length = 7;
        base.OnInitialized();
    }

    #endregion
}

/*
 * Backs one menu entry that navigates within the app to the item's path when clicked, then
 * notifies the parent through OnMenuItemClicked, with parent section ids and the active section id
 * arriving as parameters.
 */
using FenraRo.Finance.FrontEnd.ViewModels;
using Microsoft.AspNetCore.Components;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace FenraRo.Finance.FrontEnd.Shared.Layouts
{
    public partial class MenuItemComponent
    {
        [Parameter] public List<int> ParentSectionIds { get; set; } = new List<int>();
        [Parameter] public MenuItem MenuItem { get; set; }
        [Parameter] public int ActiveSectionId { get; set; }
        [Parameter] public EventCallback<MenuItem> OnMenuItemClicked { get; set; }
        [Inject] public NavigationManager NavigationManager { get; set; } 

        private async Task OnMenuItemClickedEvent(MenuItem menuItem)
        {
            // Items whose path is null, empty or whitespace do nothing: no navigation and no
            // callback.
            if(string.IsNullOrWhiteSpace(menuItem.Path) == false)
            {
                NavigationManager.NavigateTo(menuItem.Path,
                    forceLoad: false,replace: false);
                await OnMenuItemClicked.InvokeAsync(menuItem);
            }
        }
    }
}

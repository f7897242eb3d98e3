/*
 * An authorized page that lists in-app notifications on the shared list base, starting sorted by
 * creation date and fetching rows through an injected HTTP service.
 */
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Notifications;


[Authorize]
[Route("/InAppNotificationsList")]
[Layout(typeof(FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.LayoutChooser))]
public partial class NotificationList : FenraRo.AnthropinoDynamiko.FrontEnd.Shared.BaseList<NotificationInAppDto>
{
    [Inject]
    private NotificationHttpService notificationHttpService { get; set; }

    protected override void OnInitialized()
    {
        base.OnInitialized();
        // Runs after base initialization, so this sort is added to whatever the base has set up.
        InitialSorts.Add(new PropertySort(nameof(NotificationInAppDto.DateCreated), true));
    }


    public override async Task LoadSubset()
    {
        // Replaces the whole Subset with the service's result for the current SubsetRequest.
        Subset = await this.notificationHttpService.GetFullSubset(SubsetRequest);
    }

}

/*
 * Renders a short label for an in-app notification inside a span with class di-action, choosing
 * the label from the notification's action, and renders nothing for actions that have no label.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using FenraRo.AnthropinoDynamiko.DataModel;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.Partials;


public class NotificationAction : ComponentBase
{
    /// <summary>
    /// Must be set by the parent before rendering, because BuildRenderTree reads its
    /// NotificationAction with no null check.
    /// </summary>
    [Parameter]
    public NotificationInAppDto Notification { get; set; }

    private string ActionText { get; set; }

    /// <summary>
    /// The switch runs on every render. ActionText is cleared for an unlisted action, so no text
    /// from a previous render of this instance remains.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder __builder)
    {
        // Leave request pre-approved, approved and rejected, absence request approved and
        // rejected, and extra ability request approved each map to their own fixed text; any other
        // value falls through to default.
        switch (Notification.NotificationAction)
        {
            case DataModel.NotificationAction.LeaveRequestInAppNotification_PreApproved:
                ActionText = "ΠΕ";
                break;
            case DataModel.NotificationAction.LeaveRequestInAppNotification_Approved:
                ActionText = "Ε";
                break;
            case DataModel.NotificationAction.LeaveRequestInAppNotification_Rejected:
                ActionText = "ΑΠ";
                break;
            case DataModel.NotificationAction.AbsenceRequestInAppNotification_Approved:
                ActionText = "ΑΚ";
                break;
            case DataModel.NotificationAction.AbsenceRequestInAppNotification_Rejected:
                ActionText = "ΑΛ";
                break;
            case DataModel.NotificationAction.ExtraAbilityRequestInAppNotification_Approved:
                ActionText = "EA";
                break;
            default:
                ActionText = null;
                break;
        }

        // A null label from default skips the span entirely instead of emitting an empty one.
        if (!string.IsNullOrWhiteSpace(ActionText))
        {
            __builder.OpenElement(0, "span");
            __builder.AddAttribute(1, "class", "di-action");
            __builder.AddContent(2, ActionText);
            __builder.CloseElement();
        }

    }
}

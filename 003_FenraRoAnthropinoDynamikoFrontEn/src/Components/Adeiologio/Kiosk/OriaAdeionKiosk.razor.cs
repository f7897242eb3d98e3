/*
 * A routed kiosk page that shows a header bar with a home button, followed by the
 * ErgazomenosOriaAdeion component. The component receives the id from the route and IsKiosk set to
 * true. The route's int constraint means a non-integer segment does not match this page.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ergazomenos;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio.Kiosk;

[Layout(typeof(LayoutChooser))]
[Route("/OriaKaiYpoloipaAdeionMou/{ErgazomenosId:int}")]
public class OriaAdeionKiosk : ComponentBase
{
    [Inject]
    private NavigationManager _navManager { get; set; } = null!;
    [Parameter]
    public int ErgazomenosId { get; set; }

    private void NavigateBack()
    {
        // With forceLoad false, navigation stays inside the running app instead of reloading the
        // page from the server.
        _navManager.NavigateTo("/", forceLoad: false);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "kiosk-header d-flex align-items-center");
        builder.AddMarkupContent(2, "<span><i class=\"far fa-list-alt mr-1\"></i> Όρια και Υπόλοιπα Αδειών μου</span>\r\n\r\n    ");
        builder.OpenElement(3, "button");
        builder.AddAttribute(4, "class", "d-inline-flex align-items-center btn btn-outline-light btn-sm ml-auto mb-0 p-2 home-button");
        builder.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, NavigateBack));
        builder.AddMarkupContent(6, "<i class=\"fas fa-home fa-2x px-2\"></i> ΕΠΙΣΤΡΟΦΗ ΣΤΗΝ ΑΡΧΙΚΗ ΣΕΛΙΔΑ\r\n    ");
        builder.CloseElement();
        builder.CloseElement();
        builder.AddMarkupContent(7, "\r\n\r\n");
        builder.OpenComponent<ErgazomenosOriaAdeion>(8);
        // The route value is passed as a nullable int, the type the child's ErgazomenosId
        // attribute is given here.
        builder.AddAttribute(9, "ErgazomenosId", (int?)ErgazomenosId);
        builder.AddAttribute(10, "IsKiosk", true);
        builder.CloseComponent();
    }
}

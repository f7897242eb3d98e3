/*
 * Renders a page, reachable at two routes and only to authorized users, for the signed-in user's
 * ErgazomenosId. The id is read once from the injected app state during initialization. Rendering
 * then shows an ErgazomenosPreview for it or, when the user has none, a warning alert instead.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ergazomenos;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Ergazomenoi;

[Route("/profile")]
[Route("/m/profile")]
[Layout(typeof(LayoutChooser))]
[Authorize]
public class ErgazomenosProfile : ComponentBase
{
    [Inject] public IMisthodosiaAppStateService _appStateSrv { get; set; }

    public int? ErgazomenosId { get; set; }
    /// <summary>
    /// Runs once before the first render; when the user has no ErgazomenosId the property stays
    /// null, which selects the warning branch below.
    /// </summary>
    protected override void OnInitialized()
    {
        if (!_appStateSrv.User.ErgazomenosId.HasValue)
        {
            return;
        }

        ErgazomenosId = _appStateSrv.User.ErgazomenosId.Value;
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<PageTitle>(0);
        builder.AddAttribute(1, "ChildContent", (RenderFragment)(title => title.AddMarkupContent(2, "Προφίλ Εργαζομένου")));
        builder.CloseComponent();

        if (ErgazomenosId.HasValue)
        {
            builder.OpenComponent<ErgazomenosPreview>(3);
            builder.AddAttribute(4, "ErgazomenosId", ErgazomenosId);
            builder.CloseComponent();
            // Returning here keeps the warning markup from also rendering under the preview.
            return;
        }

        builder.AddMarkupContent(5, "<div class=\"alert alert-warning d-flex align-items-center\" role=\"alert\"><i class=\"fas fa-exclamation-circle fa-5x mr-1\"></i>\r\n        <span>\r\n            Ο Χρήστης δεν έχει συσχετισμένο ErgazomenosId.\r\n        </span></div>");
    }
}

/*
 * Serves /diaxeirisi/log-files to authorized users by rendering the shared LogFiles component with
 * a Greek page title.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.Blazor.NorlaVex.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Diaxeirisi;

/// <summary>
/// The server's log files, as the administration menu's "Αρχεία Καταγραφής" opens them.
/// </summary>
[Authorize, Layout(typeof(LayoutChooser)), Route("/diaxeirisi/log-files")]
public class ArxeiaKatagrafis : ComponentBase
{
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenComponent<LogFiles>(0);
        // The title goes to LogFiles as its PageTitle parameter. The fixed sequence numbers 0 and
        // 1 keep diffing stable.
        builder.AddAttribute(1, "PageTitle", "Αρχεία Καταγραφής");
        builder.CloseComponent();
    }
}

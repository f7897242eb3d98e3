/*
 * Hosts a BlazorMonaco code editor in a full-width block 800px high, using the caller's
 * construction options or, if none are given, options that set JSON as the language. The initial
 * text is set through the captured editor reference when the editor raises OnDidInit.
 */
using BlazorMonaco.Editor;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Diaxeirisi.DynamikesProvoles;

[Layout(typeof(MainLayout))]
public class MonacoEditorComponent : ComponentBase
{
    [Parameter] public string EditorId { get; set; } = "FileContent";

    [Parameter] public string Content { get; set; }

    [Parameter] public StandaloneEditorConstructionOptions MonacoOptions { get; set; }

    public StandaloneCodeEditor _editor { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "col-12");
        builder.AddMarkupContent(2, "<style>\r\n        .MonacoEditor {\r\n            width: 100%;\r\n            height: 800px;\r\n        }\r\n    </style>");
        builder.OpenComponent<StandaloneCodeEditor>(3);
        builder.AddAttribute(4, "Id", EditorId);
        // The editor calls this delegate when it is built. A null MonacoOptions falls back to the
        // JSON default.
        builder.AddAttribute(5, "ConstructionOptions", new Func<StandaloneCodeEditor, StandaloneEditorConstructionOptions>(EditorConstructionOptions));
        builder.AddAttribute(6, "CssClass", "MonacoEditor");
        builder.AddAttribute(7, "OnDidInit", EventCallback.Factory.Create(this, EditorOnDidInit));
        // The captured reference is what EditorOnDidInit uses to call SetValue.
        builder.AddComponentReferenceCapture(8, editor => _editor = (StandaloneCodeEditor)editor);
        builder.CloseComponent();
        builder.CloseElement();
    }

    private async Task EditorOnDidInit()
    {
        // A null Content becomes an empty editor.
        await _editor.SetValue(Content ?? string.Empty);
    }

    private StandaloneEditorConstructionOptions EditorConstructionOptions(StandaloneCodeEditor editor)
    {
        return MonacoOptions ?? new StandaloneEditorConstructionOptions
        {
            Language = "json",
        };
    }
}

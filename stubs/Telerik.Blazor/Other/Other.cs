// Stand-in for Telerik UI for Blazor (PDF viewer, editor, tile layout), written from this project's callers.
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;

namespace Telerik.Blazor.Components
{
    /// <summary>Shows the PDF in the browser's own viewer under its tool bar.</summary>
    public class TelerikPdfViewer : ComponentBase
    {
        [Parameter] public byte[] Data { get; set; }
        [Parameter] public RenderFragment PdfViewerToolBar { get; set; }
        [Parameter] public string Height { get; set; } = "80vh";

        internal string Source => Data == null ? null : "data:application/pdf;base64," + Convert.ToBase64String(Data);

        protected override void BuildRenderTree(RenderTreeBuilder b)
        {
            b.OpenElement(0, "div");
            b.AddAttribute(1, "class", "k-pdf-viewer");
            b.OpenElement(2, "div");
            b.AddAttribute(3, "class", "k-toolbar d-flex align-items-center gap-1");
            b.OpenComponent<CascadingValue<TelerikPdfViewer>>(4);
            b.AddComponentParameter(5, "Value", this);
            b.AddComponentParameter(6, "ChildContent", PdfViewerToolBar);
            b.CloseComponent();
            b.CloseElement();
            // The whole file goes into the iframe as a base64 data URI. Telerik's viewer instead
            // draws the pages itself with PDF.js.
            b.OpenElement(7, "iframe");
            b.AddAttribute(8, "src", Source);
            b.AddAttribute(9, "style", $"width:100%;height:{Height};border:0");
            b.CloseElement();
            b.CloseElement();
        }
    }

    /// <summary>A tool the browser's viewer already offers (pages, zoom, selection, search, print).</summary>
    public class PdfViewerToolBarTool : ComponentBase { }
    /// <summary>
    /// These tools render nothing here, unlike Telerik's, where each adds its own controls to the
    /// viewer's tool bar.
    /// </summary>
    public class PdfViewerToolBarPagerTool : PdfViewerToolBarTool { }
    public class PdfViewerToolBarZoomTool : PdfViewerToolBarTool { }
    public class PdfViewerToolBarSelectionTool : PdfViewerToolBarTool { }
    public class PdfViewerToolBarSearchTool : PdfViewerToolBarTool { }
    public class PdfViewerToolBarPrintTool : PdfViewerToolBarTool { }

    public class PdfViewerToolBarSpacer : ComponentBase
    {
        protected override void BuildRenderTree(RenderTreeBuilder b) => b.AddMarkupContent(0, "<span class=\"k-spacer\" style=\"flex:1\"></span>");
    }

    public class PdfViewerToolBarCustomTool : ComponentBase
    {
        [Parameter] public RenderFragment ChildContent { get; set; }
        protected override void BuildRenderTree(RenderTreeBuilder b) => b.AddContent(0, ChildContent);
    }

    public class PdfViewerToolBarDownloadTool : ComponentBase
    {
        [CascadingParameter] public TelerikPdfViewer Viewer { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder b)
        {
            if (Viewer?.Source == null) return;
            b.OpenElement(0, "a");
            b.AddAttribute(1, "class", "k-button");
            b.AddAttribute(2, "href", Viewer.Source);
            b.AddAttribute(3, "download", "document.pdf");
            b.AddContent(4, "⭳");
            b.CloseElement();
        }
    }

    /// <summary>Edits the HTML text of Value.</summary>
    public class TelerikEditor : ComponentBase
    {
        [Parameter] public string Value { get; set; }
        [Parameter] public EventCallback<string> ValueChanged { get; set; }
        [Parameter] public bool Enabled { get; set; } = true;
        [Parameter] public string Class { get; set; }
        [Parameter] public string Height { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder b)
        {
            // A plain textarea that reports Value only on change, unlike Telerik's rich-text
            // editor with its formatting tool bar.
            b.OpenElement(0, "textarea");
            b.AddAttribute(1, "class", $"k-editor form-control {Class}");
            b.AddAttribute(2, "style", Height == null ? null : $"height:{Height}");
            b.AddAttribute(3, "disabled", !Enabled);
            b.AddAttribute(4, "value", Value);
            b.AddAttribute(5, "onchange", EventCallback.Factory.CreateBinder<string>(this, v => { Value = v; ValueChanged.InvokeAsync(v); }, Value));
            b.CloseElement();
        }
    }

    /// <summary>Lays its tiles out on a grid of Columns columns.</summary>
    public class TelerikTileLayout : ComponentBase
    {
        [Parameter] public int Columns { get; set; } = 1;
        [Parameter] public string Class { get; set; }
        [Parameter] public RenderFragment TileLayoutItems { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder b)
        {
            b.OpenElement(0, "div");
            b.AddAttribute(1, "class", $"k-tilelayout {Class}");
            b.AddAttribute(2, "style", $"display:grid;grid-template-columns:repeat({Columns},1fr);gap:.5rem");
            b.AddContent(3, TileLayoutItems);
            b.CloseElement();
        }
    }

    public class TileLayoutItem : ComponentBase
    {
        [Parameter] public string HeaderText { get; set; }
        [Parameter] public int ColSpan { get; set; } = 1;
        [Parameter] public RenderFragment Content { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder b)
        {
            b.OpenElement(0, "div");
            b.AddAttribute(1, "class", "k-tilelayout-item card");
            b.AddAttribute(2, "style", $"grid-column:span {ColSpan}");
            if (HeaderText != null)
            {
                b.OpenElement(3, "div");
                b.AddAttribute(4, "class", "k-tilelayout-item-header card-header");
                b.AddContent(5, HeaderText);
                b.CloseElement();
            }
            b.OpenElement(6, "div");
            b.AddAttribute(7, "class", "k-tilelayout-item-body card-body");
            b.AddContent(8, Content);
            b.CloseElement();
            b.CloseElement();
        }
    }
}

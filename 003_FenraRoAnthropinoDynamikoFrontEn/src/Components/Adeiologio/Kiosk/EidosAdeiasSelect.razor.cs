/*
 * Shows one button for each leave type marked for kiosk mode. A click reports that type's Id
 * through OnEidosAdeiasChanged. A null EidiAdeias list gives an empty list, so the component
 * renders only an empty wrapper div.
 */
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Linq;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio.Kiosk;

[Layout(typeof(LayoutChooser))]
public class EidosAdeiasSelect : ComponentBase
{
    [Parameter]
    public List<EidosAdeiasDto>? EidiAdeias { get; set; }
    [Parameter]
    public EventCallback<int> OnEidosAdeiasChanged { get; set; }

    /// <summary>
    /// The list is filtered again and a new list is built on each access. The render loop reads it
    /// once per render.
    /// </summary>
    public List<EidosAdeiasDto> EidiAdeiasGiaKiosk
    {
        get
        {
            return EidiAdeias?.Where(ea => ea.ProtinomenoEidosAdeiasSeKioskiMode).ToList() ?? new List<EidosAdeiasDto>();
        }
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "d-flex flex-wrap");
        foreach (var eidosAdeias in EidiAdeiasGiaKiosk)
        {
            builder.OpenElement(2, "button");
            builder.AddAttribute(3, "class", "btn btn-primary p-2 kiosk-eidos-adeias");
            // The foreach variable is a fresh variable on each pass, so every button's handler
            // captures its own leave type's Id.
            builder.AddAttribute(4, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await OnEidosAdeiasChanged.InvokeAsync(eidosAdeias.Id)));
            // The day count is added only when the type does not need a limit and ImeresOriou is
            // not zero. For example, ImeresOriou 5m gives the label "Perigrafi (5 Ημέρες)".
            if (AdeiaExtensions.TyposAdeiasRequiresOrio(eidosAdeias.TyposAdeias) || eidosAdeias.ImeresOriou == 0m)
            {
                builder.AddContent(5, eidosAdeias.Perigrafi);
            }
            else
            {
                builder.AddContent(6, $"{eidosAdeias.Perigrafi} ({eidosAdeias.ImeresOriou} Ημέρες)");
            }
            builder.CloseElement();
        }
        builder.CloseElement();
    }
}

/*
 * Renders the rows of YpologismoiList as a table, or a warning message when the list is null or
 * empty. Each row links to its own page, and when DeleteMessage is non-empty each row gets a
 * delete button and the header gets a delete-all button. Clicking a button only stores a target id
 * in IsDeleteItemId, and that makes the confirmation dialog visible on the next render. Confirming
 * passes the id to the parent through YpologismoiMisthodosiasDeleted and then clears it, while
 * cancelling just clears it, so the deletion itself is left to the parent.
 */
using System;
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias;

[Layout(typeof(LayoutChooser))]
public class YpologismoiMisthodosiasSimpleViewList: ComponentBase
{
    [Parameter] public List<YpologismosMisthodosiasListDto> YpologismoiList { get; set; }
    /// <summary>
    /// Controls two things: the delete buttons appear only when this text is non-empty, and the
    /// same text is shown in the confirmation dialog.
    /// </summary>
    [Parameter] public string DeleteMessage { get; set; }
    /// <summary>
    /// Receives either a row's Id for a single deletion or -1 for delete-all, as set by the button
    /// handlers below.
    /// </summary>
    [Parameter] public EventCallback<int> YpologismoiMisthodosiasDeleted { get; set; }

    /// <summary>
    /// Null means nothing is pending and the dialog is hidden, -1 means delete all, and any other
    /// value is the Id of the row to delete.
    /// </summary>
    public int? IsDeleteItemId { get; set; }

    public bool AllowDelete
    {
        get => !string.IsNullOrEmpty(DeleteMessage);
    }

    protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
    {
        // A null list makes the lifted comparison false, so a null list and an empty list both
        // fall through to the warning message.
        if (YpologismoiList?.Count > 0)
        {
            __builder.OpenElement(0, "table");
            __builder.AddAttribute(1, "class", "table table-sm table-bordered table-striped");
            __builder.OpenElement(2, "tr");
            __builder.AddMarkupContent(3, "<th>#</th>\r\n            ");
            __builder.AddMarkupContent(4, "<th>Περιγραφή</th>\r\n            ");
            __builder.AddMarkupContent(5, "<th>Είδος Μισθοδοσίας</th>\r\n            ");
            __builder.AddMarkupContent(6, "<th>Έτος</th>\r\n            ");
            __builder.AddMarkupContent(7, "<th>Μήνας</th>\r\n            ");
            __builder.AddMarkupContent(8, "<th>Ημερ. Από</th>\r\n            ");
            __builder.AddMarkupContent(9, "<th>Ημερ. Εως</th>");
            if (AllowDelete)
            {
                __builder.OpenElement(10, "th");
                __builder.OpenElement(11, "button");
                __builder.AddAttribute(12, "class", "btn btn-danger bg-danger mb-0 px-3 ml-1");
                __builder.AddAttribute(13, "type", "button");
                __builder.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(14, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, _ =>
                {
                    // -1 marks a delete-all request, and any non-null value makes the dialog
                    // visible on the next render.
                    IsDeleteItemId = -1;
                }));
                __builder.AddMarkupContent(15, "<i class=\"fas fa-trash-alt\"></i> ΔΙΑΓΡΑΦΗ ΟΛΩΝ\r\n                    ");
                __builder.CloseElement();
                __builder.CloseElement();
            }

            __builder.CloseElement();
            // The displayed number is c + 1, so the first row shows 1, not the list index 0.
            for (int c = 0; c < YpologismoiList.Count; c++)
            {
                // This local is declared inside the loop body, so each button's lambda captures
                // its own row rather than the last one.
                var ypologismos = YpologismoiList[c];
                // Sequence numbers 16 to 46 repeat on every iteration because they identify source
                // positions, which is what Blazor's diff expects inside a loop.
                __builder.OpenElement(16, "tr");
                __builder.OpenElement(17, "td");
                __builder.AddContent(18, c + 1);
                __builder.CloseElement();
                __builder.AddMarkupContent(19, "\r\n                ");
                __builder.OpenElement(20, "td");
                __builder.OpenElement(21, "a");
                __builder.AddAttribute(22, "href", "m/ypologismoi-misthodosias/" + ypologismos.Id);
                __builder.AddContent(23, ypologismos.AA);
                __builder.AddContent(24, " - ");
                __builder.AddContent(25, ypologismos.Perigrafi);
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.AddMarkupContent(26, "\r\n                ");
                __builder.OpenElement(27, "td");
                __builder.AddContent(28, ypologismos.EidosMisthodosiasPerigrafi);
                __builder.CloseElement();
                __builder.AddMarkupContent(29, "\r\n                ");
                __builder.OpenElement(30, "td");
                __builder.AddContent(31, ypologismos.Etos);
                __builder.CloseElement();
                __builder.AddMarkupContent(32, "\r\n                ");
                __builder.OpenElement(33, "td");
                __builder.AddContent(34, DateTimeHelper.GetMonthName(ypologismos.Minas));
                __builder.CloseElement();
                __builder.AddMarkupContent(35, "\r\n                ");
                __builder.OpenElement(36, "td");
                // The "/" in the format is replaced by the current culture's date separator, so 5
                // March 2024 shows as 05/03/2024 under a culture that uses "/".
                __builder.AddContent(37, ypologismos.ImerominiaApo.ToString("dd/MM/yyyy"));
                __builder.CloseElement();
                __builder.AddMarkupContent(38, "\r\n                ");
                __builder.OpenElement(39, "td");
                __builder.AddContent(40, ypologismos.ImerominiaEos.ToString("dd/MM/yyyy"));
                __builder.CloseElement();
                if (AllowDelete)
                {
                    __builder.OpenElement(41, "td");
                    __builder.OpenElement(42, "button");
                    __builder.AddAttribute(43, "class", "btn btn-danger bg-danger mb-0 px-3 ml-1");
                    __builder.AddAttribute(44, "type", "button");
                    __builder.AddAttribute<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(45, "onclick", Microsoft.AspNetCore.Components.EventCallback.Factory.Create<Microsoft.AspNetCore.Components.Web.MouseEventArgs>(this, _ =>
                    {
                        IsDeleteItemId = ypologismos.Id;
                    }));
                    __builder.AddMarkupContent(46, "<i class=\"fas fa-trash-alt\"></i> ΔΙΑΓΡΑΦΗ\r\n                        ");
                    __builder.CloseElement();
                    __builder.CloseElement();
                }

                __builder.CloseElement();
            }

            __builder.CloseElement();
        }

        else
        {
            __builder.AddMarkupContent(47, "<span class=\"text-warning w-100 d-flex align-items-center justify-content-center py-2\"><i class=\"fas fa-exclamation-circle\"></i> Δεν υπάρχουν στοιχεία\r\n    </span>");
        }

        // The dialog is always added to the tree, and the Visible attribute alone decides whether
        // it shows, based on whether a deletion is pending.
        __builder.OpenComponent<FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls.ConfirmationDialog>(48);
        __builder.AddAttribute(49, "Visible", IsDeleteItemId.HasValue);
        __builder.AddAttribute(50, "NotificationType", NotificationType.DeleteAction);
        __builder.AddAttribute(51, "OnConfirm", EventCallback.Factory.Create(this, DeleteOk));
        __builder.AddAttribute(52, "OnCancel", EventCallback.Factory.Create(this, DeleteCancel));
        __builder.AddAttribute(53, "ConfirmText", DeleteMessage);
        __builder.AddAttribute(54, "ConfirmTitle", "Διαγραφή");
        __builder.CloseComponent();
    }

    /// <summary>
    /// The parent's callback is awaited before the id is cleared, so the dialog stays open until
    /// the parent has handled the deletion. StateHasChanged then re-renders with the id cleared,
    /// which hides the dialog.
    /// </summary>
    private async void DeleteOk()
    {
        if (IsDeleteItemId != null)
        {
            await YpologismoiMisthodosiasDeleted.InvokeAsync(IsDeleteItemId.Value);
        }

        IsDeleteItemId = null;
        StateHasChanged();
    }

    /// <summary>
    /// Clearing the id is enough, because the event callback dispatch re-renders this component and
    /// the dialog's Visible attribute then becomes false.
    /// </summary>
    private void DeleteCancel()
    {
        IsDeleteItemId = null;
    }
}

/*
 * A Blazor drop-down for picking a schedule (orario). It loads the options once from
 * OrarioHttpService, filtered by the EidosOrariou kinds it is given, and shows them in a Telerik
 * multi-column combo box bound two-way to OrarioId. When the user changes the selection, the
 * parent is told the new id through OnOrarioChanged. Nothing is drawn until the list has arrived.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.Dms.Core;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Orario;

[Layout(typeof(LayoutChooser))]
public class OrarioDd : ComponentBase
{
    /// <summary>
    /// Supplies the option list. It is called only once, from OnInitializedAsync.
    /// </summary>
    [Inject]
    public OrarioHttpService OrarioHttpService { get; set; }

    /// <summary>
    /// The selected schedule id, or null when nothing is selected. The combo box's ValueChanged
    /// callback writes back into this property.
    /// </summary>
    [Parameter]
    public int? OrarioId { get; set; }

    [Parameter]
    public EventCallback<int?> OnOrarioChanged { get; set; }

    /// <summary>
    /// The schedule kinds passed to the service when loading the list. It defaults to an empty
    /// array, so the service never gets a null.
    /// </summary>
    [Parameter]
    public EidosOrariou[] EidosOrariou { get; set; } = new EidosOrariou[0];
    
    public List<OrarioDdDto> OrarioList { get; set; }
    
    protected override async Task OnInitializedAsync()
    {
        // The list is loaded only here, so changing EidosOrariou after the first render does not
        // reload it. Blazor renders once before this await completes and again after it.
        OrarioList = await OrarioHttpService.GetOrarioListForDd(EidosOrariou);
    }

    public async Task OrarioChanged()
    {
        // Forwards whatever OrarioId holds when the combo box raises OnChange; the ValueChanged
        // callback keeps that value current.
        await this.OnOrarioChanged.InvokeAsync(OrarioId);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Until the list has loaded, the component renders nothing at all, not an empty combo box.
        // An empty list still renders the control.
        if (OrarioList == null)
            return;

        // Sequence numbers 0–9 are fixed per call site so that Blazor's render-tree diffing can
        // match frames between renders.
        builder.OpenComponent<TelerikMultiColumnComboBox<OrarioDdDto, int?>>(0);
        builder.AddAttribute(1, "Data", OrarioList);
        builder.AddAttribute(2, "OnChange", EventCallback.Factory.Create<object>(this, OrarioChanged));
        builder.AddAttribute(3, "ValueField", "Id");
        builder.AddAttribute(4, "TextField", "Perigrafi");
        builder.AddAttribute(5, "Class", "w-100");
        builder.AddAttribute(6, "Value", OrarioId);
        // These three attributes replace what @bind-Value would generate. ValueChanged stores the
        // pick locally, and ValueExpression names OrarioId as the bound field.
        builder.AddAttribute(7, "ValueChanged", EventCallback.Factory.Create<int?>(this, (int? value) => OrarioId = value));
        builder.AddAttribute(8, "ValueExpression", (Expression<Func<int?>>)(() => OrarioId));
        // Telerik runs BuildColumns to collect the column definitions. Its sequence numbers belong
        // to that fragment's own builder.
        builder.AddAttribute(9, "MultiColumnComboBoxColumns", (RenderFragment)BuildColumns);
        builder.CloseComponent();
    }

    private void BuildColumns(RenderTreeBuilder builder)
    {
        builder.OpenComponent<MultiColumnComboBoxColumn>(10);
        builder.AddAttribute(11, "Width", "50%");
        builder.AddAttribute(12, "Field", "Perigrafi");
        builder.AddAttribute(13, "Title", "Περιγραφή");
        builder.CloseComponent();

        builder.OpenComponent<MultiColumnComboBoxColumn>(15);
        builder.AddAttribute(16, "Field", "EidosOrariou");
        builder.AddAttribute(17, "Title", "Είδος ωραρίου");
        // This column and the next draw their cells through templates. The row arrives as an
        // untyped object, which the cell builders cast back to OrarioDdDto.
        builder.AddAttribute(18, "Template", (RenderFragment<object>)(context => templateBuilder => BuildEidosOrariouCell(templateBuilder, context)));
        builder.CloseComponent();

        builder.OpenComponent<MultiColumnComboBoxColumn>(21);
        builder.AddAttribute(22, "Field", "PliresOrario");
        builder.AddAttribute(23, "Title", "Πλήρες ωράριο");
        builder.AddAttribute(24, "Template", (RenderFragment<object>)(context => templateBuilder => BuildPliresOrarioCell(templateBuilder, context)));
        builder.CloseComponent();
    }

    private static void BuildEidosOrariouCell(RenderTreeBuilder builder, object context)
    {
        // This assumes every row is an OrarioDdDto, which holds because Data is OrarioList.
        var orario = context as OrarioDdDto;
        // Shows the text EnumHelper.GetDescription returns for the row's kind, not the raw enum
        // name.
        builder.AddContent(19, EnumHelper.GetDescription(orario.EidosOrariou));
    }

    private static void BuildPliresOrarioCell(RenderTreeBuilder builder, object context)
    {
        var orario = context as OrarioDdDto;
        builder.OpenElement(25, "div");
        builder.AddAttribute(26, "class", "text-center");
        // A green check icon means a full schedule; a red cross means it is not.
        if (orario.PliresOrario)
            builder.AddMarkupContent(27, "<i class=\"far fa-check-circle text-success fa-lg\"></i>");
        else
            builder.AddMarkupContent(28, "<i class=\"far fa-times-circle text-danger fa-lg\"></i>");
        builder.CloseElement();
    }
}

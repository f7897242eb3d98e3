/*
 * Shows a modal form for creating a copy of a selected report. The copy is built from
 * SelectedReport once, and the form fields edit it through a single EditContext. The form renders
 * a FluentValidator for ReportAddValidator, two Telerik text boxes bound to the copy, and a cancel
 * and a confirm button. Cancel passes null to OnCreateReportSubmitted, which hands null straight
 * to the parent. Confirm validates, posts the copy through ReportsHttpService.CreateReport and
 * hands the returned list to OnReportCreated. Nothing renders while SelectedReport is null.
 */
#region

using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions.Validators;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Telerik.Blazor.Components;

#endregion

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Diaxeirisi;

[Authorize]
[Layout(typeof(LayoutChooser))]
public class ReportAdd : ComponentBase
{
    /// <summary>
    /// Wraps NewReport and is given to the EditForm, so the Validate call in
    /// OnCreateReportSubmitted checks the same fields and messages the form shows.
    /// </summary>
    private EditContext _editContext;
    private ReportDto NewReport;

    [Parameter] public ReportDto SelectedReport { get; set; }
    [Parameter] public EventCallback<List<ReportDto>> OnReportCreated { get; set; }
    [Inject] private ReportsHttpService _reportsHttpService { get; set; }


    protected override void OnInitialized()
    {
        if (SelectedReport == null)
        {
            return;
        }

        // The copy keeps the domain and preview types, starts with Id 0 and both flags false, and
        // clears the file name so the user must supply one. For example, Perigrafi "Μισθοδοσία"
        // becomes "Μισθοδοσία_Αντίγραφο".
        NewReport = new ReportDto
        {
            Id = 0,
            ReportDomainType = SelectedReport.ReportDomainType,
            ReportPreviewType = SelectedReport.ReportPreviewType,
            Original = false,
            Proepilegmeno = false,
            OnomaEktypotikou = null,
            Perigrafi = SelectedReport.Perigrafi + "_Αντίγραφο"
        };


        _editContext = new EditContext(NewReport);
    }

    protected override void OnParametersSet()
    {
        // Covers a SelectedReport that arrives only after the first initialization. Once NewReport
        // exists, later parameter updates no longer rebuild it, so edits in progress are kept.
        if (NewReport == null && SelectedReport != null)
        {
            OnInitialized();
        }
    }

    public async Task OnCreateReportSubmitted(ReportDto report)
    {
        // A null report is the cancel path: the parent receives a null list and no validation or
        // request happens.
        if (report == null)
        {
            await OnReportCreated.InvokeAsync(null);
            return;
        }

        // On failure, nothing is sent; the ValidationMessage components under each field show the
        // errors.
        if (!_editContext.Validate())
        {
            return;
        }

        // On the confirm path, report is this component's NewReport, so any edits from the text
        // boxes are what gets posted.
        var reports = await _reportsHttpService.CreateReport(report);

        await OnReportCreated.InvokeAsync(reports);
    }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        if (SelectedReport == null)
        {
            return;
        }

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "modal-body");
        builder.OpenComponent<EditForm>(2);
        builder.AddAttribute(3, nameof(EditForm.EditContext), _editContext);
        // The cascaded context argument is ignored; the form content reads NewReport and relies on
        // _editContext being the one passed to the EditForm.
        builder.AddAttribute(4, nameof(EditForm.ChildContent),
            (RenderFragment<EditContext>)(context => formBuilder => BuildFormContent(formBuilder)));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(10, "div");
        builder.AddAttribute(11, "class", "modal-footer");

        builder.OpenComponent<EgButton>(12);
        builder.AddAttribute(13, "OnClickButton",
            EventCallback.Factory.Create(this, async () => await OnCreateReportSubmitted(null)));
        builder.AddAttribute(14, "ButtonText", "Ακύρωση");
        builder.AddAttribute(15, "ButtonClass", "btn-danger mb-0");
        builder.AddAttribute(16, "IconClass", "fa fa-times");
        builder.CloseComponent();

        builder.OpenComponent<EgButton>(17);
        builder.AddAttribute(18, "OnClickButton",
            EventCallback.Factory.Create(this, async () => await OnCreateReportSubmitted(NewReport)));
        builder.AddAttribute(19, "IconClass", "fa fa-check");
        builder.CloseComponent();

        builder.CloseElement();
    }

    private void BuildFormContent(RenderTreeBuilder builder)
    {
        // Placed inside the EditForm so it sits under the cascaded EditContext that Validate later
        // checks.
        builder.OpenComponent<FenraRo.Blazor.NorlaVex.Components.FluentValidator<ReportAddValidator>>(0);
        builder.CloseComponent();

        builder.OpenElement(1, "div");
        builder.AddAttribute(2, "class", "row");
        builder.OpenElement(3, "div");
        builder.AddAttribute(4, "class", "col-md-12 w-100 d-flex align-items-center justify-content-between");
        builder.OpenElement(5, "div");
        builder.AddAttribute(6, "class", "form-group w-100");
        builder.AddMarkupContent(7, "<label>Περιγραφή</label>");
        builder.OpenComponent<TelerikTextBox>(8);
        builder.AddAttribute(9, "Value", NewReport.Perigrafi);
        builder.AddAttribute(10, "ValueChanged",
            EventCallback.Factory.Create<string>(this, value => NewReport.Perigrafi = value));
        // ValueExpression names the field for the EditContext, so changes are tracked under the
        // same identifier that the ValidationMessage For expression below refers to.
        builder.AddAttribute(11, "ValueExpression", (Expression<Func<string>>)(() => NewReport.Perigrafi));
        builder.CloseComponent();
        builder.OpenComponent<ValidationMessage<string>>(12);
        builder.AddAttribute(13, "For", (Expression<Func<string>>)(() => NewReport.Perigrafi));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(20, "div");
        builder.AddAttribute(21, "class", "row");
        builder.OpenElement(22, "div");
        builder.AddAttribute(23, "class", "col-md-12");
        builder.OpenElement(24, "div");
        builder.AddAttribute(25, "class", "form-group");
        builder.AddMarkupContent(26, "<label>Όνομα Τοπικού Αρχείου (.mrt)</label>");
        builder.OpenComponent<TelerikTextBox>(27);
        // Starts as null from OnInitialized until the user types a name.
        builder.AddAttribute(28, "Value", NewReport.OnomaEktypotikou);
        builder.AddAttribute(29, "ValueChanged",
            EventCallback.Factory.Create<string>(this, value => NewReport.OnomaEktypotikou = value));
        builder.AddAttribute(30, "ValueExpression", (Expression<Func<string>>)(() => NewReport.OnomaEktypotikou));
        builder.CloseComponent();
        builder.OpenComponent<ValidationMessage<string>>(31);
        builder.AddAttribute(32, "For", (Expression<Func<string>>)(() => NewReport.OnomaEktypotikou));
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // Id has no input of its own; this message only surfaces validation errors the validator
        // reports for Id.
        builder.OpenComponent<ValidationMessage<int>>(40);
        builder.AddAttribute(41, "For", (Expression<Func<int>>)(() => NewReport.Id));
        builder.CloseComponent();
    }
}

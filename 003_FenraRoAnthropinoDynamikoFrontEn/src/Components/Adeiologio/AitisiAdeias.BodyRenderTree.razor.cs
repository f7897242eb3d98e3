/*
 * Builds the body of a leave-request form as a Blazor render tree. It renders a validator, an
 * employee section whose picker depends on whether the request is new and on the user's roles, a
 * summary of the chosen employee's schedule, shift, contract and positions, then the interval
 * editor, the approvals table and the action buttons. The method only reads component state
 * (Model, ErgazomenosSnapshot, TheseisErgazomenou, the visibility flags and permission checks) and
 * changes it through callbacks: employee selection goes to OnErgazomenosSelectedChanged, interval
 * edits go to _OnDiastimaChanged, and most action buttons only set a key in Dialogs. Everything
 * after the employee section appears only when a snapshot with an OrarioId is present.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.Blazor.NorlaVex.Components;
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Ergazomenoi;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio.Kiosk;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.Interfaces;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Validators;
using FenraRo.AnthropinoDynamiko.Utilities;
using FluentValidation;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.CompilerServices;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.AspNetCore.SignalR.Client;
using Newtonsoft.Json;
using Sotsera.Blazor.Toaster.Core.Models;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.DataSource.Extensions;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio
{
    public partial class AitisiAdeias : ComponentBase, IDisposable
    {

        /// <summary>
        /// Writes into the builder it is handed, so the caller decides where the body sits. Each
        /// Open must be matched by a Close in the same branch, and each sequence number belongs to
        /// one fixed position, which lets the renderer match frames between renders.
        /// ValidationMessage needs a cascading EditContext, so this must run inside an edit form.
        /// </summary>
        private void RenderAitisiAdeiasBody(RenderTreeBuilder __builder2)
        {
            // Placed first, before any field, and given no parameters or child content.
            __builder2.OpenComponent<FluentValidator<AitisiAdeiasValidator>>(27);
            __builder2.CloseComponent();
            __builder2.AddMarkupContent(28, "\r\n\r\n                ");
            __builder2.OpenElement(29, "div");
            __builder2.AddAttribute(30, "class", "row mb-2");
            __builder2.OpenElement(31, "div");
            __builder2.AddAttribute(32, "class", "col-md-12 mt-2");
            __builder2.OpenElement(33, "section");
            __builder2.AddAttribute(34, "class", "stoixeia-ergazomenou kiosk-ergazomenos-info");
            __builder2.AddMarkupContent(35, "<h6 class=\"taldevel-underlined-panel-header\">Στοιχεία Εργαζομένου</h6>\r\n                            ");
            __builder2.OpenElement(36, "div");
            __builder2.AddAttribute(37, "class", "form-group row");
            __builder2.OpenElement(38, "div");
            // The employee column shares the row with the info column opened further down, which
            // exists only when a snapshot is loaded. With a snapshot it is col-md-6 plus col-md-6;
            // without one it is col-md-12, for example "col-md-12 d-flex flex-column".
            __builder2.AddAttribute(39, "class", string.Concat((ErgazomenosSnapshot != null ? "col-md-6" : "col-md-12"), " d-flex flex-column"));
            // Reused below for OrarioId, VardiaId and SymvasiId, so each check reads the value
            // just assigned to it.
            int? nullable;
            // An Id of 0 is a request not yet saved, and only then can the employee be chosen. A
            // saved request always takes the fixed link in the outer else.
            if ((Model.Id == 0))
            {
                // Admins and leave officers get the full search control. It is disabled whenever
                // editing is off, and each selection is passed to OnErgazomenosSelectedChanged.
                if (AppUserExtensions.IsAdminOrYpeythynosAdeion(_appStateSrv.User))
                {
                    __builder2.OpenComponent<ErgazomenosSearch>(40);
                    __builder2.AddAttribute(41, "Disabled", !IsEditEnabled);
                    __builder2.AddAttribute(42, "Required", true);
                    __builder2.AddAttribute(43, "ShowErgazomenosNavigationButton", true);
                    __builder2.AddAttribute(44, "ErgazomenosSelectedId", ErgazomenosId);
                    // The EventCallback is created with this component as receiver, so Blazor
                    // re-renders the component once the awaited handler has finished.
                    __builder2.AddAttribute(45, "ErgazomenosSelectedIdChanged", RuntimeHelpers.TypeCheck<EventCallback<int?>>(EventCallback.Factory.Create<int?>(this, async (int? id) => { await OnErgazomenosSelectedChanged(id); })));
                    __builder2.CloseComponent();
                }
                else if (AppUserExtensions.IsSubmitAitiseisForOthersEnabled(_appStateSrv.User))
                {
                    __builder2.OpenComponent<RequiredLabel>(46);
                    __builder2.AddAttribute(47, "LabelText", (object)("Εργαζόμενος"));
                    // The asterisk shows while ErgazomenosId has no value and disappears once an
                    // employee is picked.
                    __builder2.AddAttribute(48, "IsAsteriskVisible", !ErgazomenosId.HasValue);
                    __builder2.CloseComponent();
                    __builder2.AddMarkupContent(49, "\r\n                                            ");
                    // The combo box is created through a helper so that its generic types come
                    // from the list and the bound int? value. The arguments alternate a sequence
                    // number with a value: CSS class, StartsWith filtering, the data, "Id" as
                    // value field, "PerigrafiForUI" as text field, the placeholder, ErgazomenosId
                    // with its expression, and the change callback.
                    __Blazor.FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio.AitisiAdeias.TypeInference.CreateTelerikComboBox_0(__builder2, 50, 51, "w-100", 52, true, 53, Telerik.Blazor.StringFilterOperator.StartsWith, 54, ErgazomenoiWhenUserHasPermissionToSubmitForOthers, 55, "Id", 56, "PerigrafiForUI", 57, "Επιλογή...", 58, true, 59, ErgazomenosId, 60, () => ErgazomenosId, 61, EventCallback.Factory.Create<int?>(this, async (int? id) =>
                    {
                        // Uses the same handler as the search control, so both pickers go down one
                        // selection path.
                        await OnErgazomenosSelectedChanged(id);
                    }));
                }
                else
                {
                    // Users with neither permission cannot choose at all. They see a link to
                    // Model.ErgazomenosId labelled with the snapshot's description.
                    __builder2.OpenComponent<RequiredLabel>(62);
                    __builder2.AddAttribute(63, "LabelText", (object)("Εργαζόμενος"));
                    __builder2.AddAttribute(64, "IsAsteriskVisible", !ErgazomenosId.HasValue);
                    __builder2.CloseComponent();
                    __builder2.AddMarkupContent(65, "\r\n                                            ");
                    __builder2.OpenComponent<ErgazomenosNavigation>(66);
                    __builder2.AddAttribute(67, "ErgazomenosId", (int?)Model.ErgazomenosId);
                    // The text comes from the snapshot, while the link target comes from
                    // Model.ErgazomenosId.
                    __builder2.AddAttribute(68, "Text", RuntimeHelpers.TypeCheck<string>((ErgazomenosSnapshot).GetErgazomenosDescription()));
                    __builder2.CloseComponent();
                }
            }
            else
            {
                // Saved requests keep their employee, so the same read-only label and link are
                // shown whatever the user's role.
                __builder2.OpenComponent<RequiredLabel>(69);
                __builder2.AddAttribute(70, "LabelText", (object)("Εργαζόμενος"));
                __builder2.AddAttribute(71, "IsAsteriskVisible", !ErgazomenosId.HasValue);
                __builder2.CloseComponent();
                __builder2.AddMarkupContent(72, "\r\n                                        ");
                __builder2.OpenComponent<ErgazomenosNavigation>(73);
                __builder2.AddAttribute(74, "ErgazomenosId", (int?)Model.ErgazomenosId);
                __builder2.AddAttribute(75, "Text", RuntimeHelpers.TypeCheck<string>((ErgazomenosSnapshot).GetErgazomenosDescription()));
                __builder2.CloseComponent();
            }
            // Placed after all the branches, so the message appears under whichever employee
            // control was rendered.
            // (The component is opened here with its type spelled out: the page's own markup has
            // no ValidationMessage, so Razor generates no inference helper for it.)
            __builder2.OpenComponent<ValidationMessage<int>>(76);
            // The expression selects which field's messages appear: those recorded for
            // Model.ErgazomenosId, wherever the validation that added them ran.
            __builder2.AddAttribute(77, "For", (System.Linq.Expressions.Expression<Func<int>>)(() => Model.ErgazomenosId));
            __builder2.CloseComponent();
            // Closes the employee column opened with the computed width class.
            __builder2.CloseElement();
            // The right-hand info column, the col-md-6 partner of the narrowed employee column.
            if (!(ErgazomenosSnapshot is null))
            {
                __builder2.OpenElement(78, "div");
                __builder2.AddAttribute(79, "class", "col-md-6");
                __builder2.OpenElement(80, "div");
                __builder2.AddAttribute(81, "class", "row");
                __builder2.OpenElement(82, "div");
                __builder2.AddAttribute(83, "class", "col d-flex flex-column");
                __builder2.OpenElement(84, "label");
                __builder2.AddAttribute(85, "class", "d-flex align-items-center");
                // The label text and the warning icon share one label, so the icon sits next to
                // the word.
                __builder2.AddMarkupContent(86, "\r\n                                                    Ωράριο\r\n");
                nullable = ErgazomenosSnapshot.OrarioId;
                // A missing schedule gets a warning icon here. The same condition later hides the
                // intervals, approvals and buttons.
                if (!(nullable.HasValue))
                {
                    __builder2.AddMarkupContent(87, "<i class=\"fas fa-exclamation-circle text-warning ml-1\"></i>");
                }
                __builder2.CloseElement();
                // Shows the schedule description. A blank or whitespace-only one gets a dash
                // instead.
                if (!(string.IsNullOrWhiteSpace(ErgazomenosSnapshot.OrarioPerigrafi)))
                {
                    __builder2.OpenElement(88, "span");
                    __builder2.AddContent(89, ErgazomenosSnapshot.OrarioPerigrafi);
                    __builder2.CloseElement();
                }
                else
                {
                    __builder2.AddMarkupContent(90, "<span class=\"ml-2\"><i class=\"fas fa-minus\"></i></span>");
                }
                __builder2.CloseElement();
                nullable = ErgazomenosSnapshot.VardiaId;
                // The shift column is added only when VardiaId has a value. Otherwise there is no
                // placeholder and the schedule column fills the row.
                if (nullable.HasValue)
                {
                    __builder2.OpenElement(91, "div");
                    __builder2.AddAttribute(92, "class", "col d-flex flex-column");
                    __builder2.AddMarkupContent(93, "<label>Βάρδια</label>\r\n                                                    ");
                    __builder2.OpenElement(94, "span");
                    __builder2.AddAttribute(95, "class", "ml-2");
                    __builder2.AddContent(96, ErgazomenosSnapshot.VardiaPerigrafi);
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                }
                // Closes the inner row, then the col-md-6 info column.
                __builder2.CloseElement();
                __builder2.CloseElement();
                __builder2.AddMarkupContent(97, "\r\n                                    ");
                __builder2.OpenElement(98, "div");
                __builder2.AddAttribute(99, "class", "col-md-6 d-flex flex-column mt-1");
                __builder2.OpenElement(100, "label");
                __builder2.AddAttribute(101, "class", "d-flex align-items-center");
                __builder2.AddMarkupContent(102, "\r\n                                            Σύμβαση\r\n");
                nullable = ErgazomenosSnapshot.SymvasiId;
                // Same warning rule as the schedule: no contract id means a warning icon beside
                // the label.
                if (!(nullable.HasValue))
                {
                    __builder2.AddMarkupContent(103, "<i class=\"fas fa-exclamation-circle text-warning ml-1\"></i>");
                }
                __builder2.CloseElement();
                // Read again because the label has been closed, and this check picks between the
                // contract text and a dash.
                nullable = ErgazomenosSnapshot.SymvasiId;
                if (nullable.HasValue)
                {
                    __builder2.OpenElement(104, "span");
                    // Renders the type, then the start and end dates. A null date becomes an empty
                    // string, for example "X (01/02/2020-)" when SymvasiEos is null. In a .NET
                    // custom format the "/" is replaced by the current culture's date separator.
                    __builder2.AddContent(105, $"{ErgazomenosSnapshot.EidosSymvasisPerigrafi} ({ErgazomenosSnapshot.SymvasiApo?.ToString("dd/MM/yyyy")}-{ErgazomenosSnapshot.SymvasiEos?.ToString("dd/MM/yyyy")})");
                    __builder2.CloseElement();
                }
                else
                {
                    __builder2.AddMarkupContent(106, "<span class=\"ml-2\"><i class=\"fas fa-minus\"></i></span>");
                }
                __builder2.CloseElement();
                __builder2.AddMarkupContent(107, "\r\n                                    ");
                __builder2.OpenElement(108, "div");
                __builder2.AddAttribute(109, "class", "col-md-6 d-flex flex-column mt-1");
                __builder2.AddMarkupContent(110, "<label>Θέσεις</label>");
                // Covers both a null and an empty list: either one shows a dash instead of a list.
                if (TheseisErgazomenou?.Any() == true)
                {
                    __builder2.OpenElement(111, "ol");
                    __builder2.AddAttribute(112, "class", "mb-0");
                    __builder2.AddAttribute(113, "type", "1");
                    // Renders the employee's positions as a numbered list, one item for each
                    // position that has a description.
                    foreach (var topothetisi in TheseisErgazomenou)
                    {
                        // Positions with a blank description are skipped, so the numbering counts
                        // only shown items. If every description is blank, an empty list renders
                        // rather than the dash.
                        if (!(string.IsNullOrWhiteSpace(topothetisi.MonadaIerarxikiPerigrafi)))
                        {
                            __builder2.OpenElement(114, "li");
                            __builder2.AddAttribute(115, "class", "d-flex align-items-center");
                            // The percentage button appears for a unit the user heads, or for any
                            // unit when the user is an admin or leave officer.
                            if (_appStateSrv.User.MonadesIsProistamenosIds.Contains(topothetisi.MonadaId) || AppUserExtensions.IsAdminOrYpeythynosAdeion(_appStateSrv.User))
                            {
                                __builder2.OpenElement(116, "button");
                                __builder2.AddAttribute(117, "class", "btn btn-primary btn-sm mb-0 mr-1 text-light");
                                __builder2.AddAttribute(118, "type", "button");
                                __builder2.AddAttribute(119, "style", "margin-bottom: 0.15rem !important;padding: 0 0.25rem;");
                                __builder2.AddAttribute(120, "title", "Προβολή ποσοστού Απουσίας Υπαλλήλων Μονάδας");
                                // Captures the loop variable. C# gives each foreach iteration its
                                // own variable, so each button passes its own position.
                                __builder2.AddAttribute(121, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await OnProvoliPosostonApousiasClicked(topothetisi)));
                                __builder2.AddMarkupContent(122, "<i class=\"fas fa-percent\"></i>");
                                __builder2.CloseElement();
                            }
                            __builder2.OpenElement(123, "span");
                            __builder2.AddContent(124, topothetisi.MonadaIerarxikiPerigrafi);
                            __builder2.CloseElement();
                            __builder2.CloseElement();
                        }
                    }
                    __builder2.CloseElement();
                }
                else
                {
                    __builder2.AddMarkupContent(125, "<span class=\"ml-2\"><i class=\"fas fa-minus\"></i></span>");
                }
                __builder2.CloseElement();
            }
            // Closes, in order, the form-group row, the section, the col-md-12 column and the
            // outer row mb-2.
            __builder2.CloseElement();
            __builder2.CloseElement();
            __builder2.CloseElement();
            __builder2.CloseElement();
            // Checked again because the employee block above is closed. Without a snapshot, or
            // with one lacking OrarioId, nothing below renders: no intervals, approvals or
            // buttons.
            if (!(ErgazomenosSnapshot is null))
            {
                nullable = ErgazomenosSnapshot.OrarioId;
                if (nullable.HasValue)
                {
                    __builder2.OpenElement(126, "div");
                    __builder2.AddAttribute(127, "class", "row");
                    __builder2.OpenElement(128, "div");
                    __builder2.AddAttribute(129, "class", "col-md-12");
                    // Also requires Model and EidiAdeias. While either is null the empty row and
                    // column still render, with no interval editor inside.
                    if (!(Model is null || ErgazomenosSnapshot is null || EidiAdeias is null))
                    {
                        __builder2.OpenComponent<AitisiAdeiasDiastimataKiosk>(130);
                        __builder2.AddAttribute(131, "Model", RuntimeHelpers.TypeCheck<AitisiAdeiasDto>(Model));
                        __builder2.AddAttribute(132, "AnarrotikesInfo", RuntimeHelpers.TypeCheck<AnarrotikesInfo>(this.AnarrotikesInfo));
                        __builder2.AddAttribute(133, "IsEditEnabled", IsEditEnabled);
                        // The date to include comes from the navigation parameters and is null
                        // when none were given.
                        __builder2.AddAttribute(134, "DateRequiredToInclude", RuntimeHelpers.TypeCheck<DateTime?>((this.AitisiAdeiasNavigationParams)?.Date));
                        __builder2.AddAttribute(135, "EidiAdeias", RuntimeHelpers.TypeCheck<List<EidosAdeiasDto>>(EidiAdeias));
                        __builder2.AddAttribute(136, "FilteredEidiAdeias", RuntimeHelpers.TypeCheck<List<EidosAdeiasDto>>(FilteredEidiAdeias));
                        // The child reports the complete list of intervals on each change, not
                        // only the one that changed.
                        __builder2.AddAttribute(137, "OnDiastimaChanged", RuntimeHelpers.TypeCheck<EventCallback<List<AitisiAdeiasDiastimaDto>>>(EventCallback.Factory.Create<List<AitisiAdeiasDiastimaDto>>(this, async (List<AitisiAdeiasDiastimaDto> allDiastimata) => { await _OnDiastimaChanged(allDiastimata); })));
                        // When the child finishes revoking intervals, this runs the Anaklisi
                        // action through the same handler the other actions use.
                        __builder2.AddAttribute(138, "OnAnaklisiDiastimatonCompleted", RuntimeHelpers.TypeCheck<EventCallback>(EventCallback.Factory.Create(this, async () => await _OnEktelesiEnergeiasClicked(AitisiAdeiasActions.Anaklisi))));
                        __builder2.CloseComponent();
                    }
                    __builder2.CloseElement();
                    __builder2.CloseElement();
                    // The approvals table has its own flag. The buttons further down do not depend
                    // on it.
                    if (IsEgkiseisTableVisible)
                    {
                        __builder2.OpenElement(139, "div");
                        __builder2.AddAttribute(140, "class", "row");
                        __builder2.OpenElement(141, "div");
                        __builder2.AddAttribute(142, "class", "col-12 mt-3");
                        __builder2.OpenElement(143, "h6");
                        __builder2.AddAttribute(144, "class", "taldevel-underlined-panel-header d-flex justify-content-between");
                        __builder2.AddMarkupContent(145, "<span>Εγκρίσεις</span>");
                        // The substitutes button appears only when the user is head or supervisor
                        // of at least one position.
                        if (TheseisPouEinaiProistamenosOrEpoptis.Any())
                        {
                            __builder2.OpenElement(146, "div");
                            __builder2.AddAttribute(147, "class", "media d-flex align-items-center justify-content-end");
                            __builder2.OpenElement(148, "button");
                            __builder2.AddAttribute(149, "class", "btn btn-sm btn-outline-primary w-100");
                            __builder2.AddAttribute(150, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnDilosiAnaplirosisClicked));
                            __builder2.AddMarkupContent(151, "<i class=\"fas fa-exchange-alt fa-lg mr-1\"></i> ΔΗΛΩΣΗ ΑΝΑΠΛΗΡΩΤΩΝ ΜΟΥ\r\n                                            ");
                            __builder2.CloseElement();
                            __builder2.CloseElement();
                        }
                        __builder2.CloseElement();
                        __builder2.AddMarkupContent(152, "\r\n                                ");
                        __builder2.OpenElement(153, "table");
                        __builder2.AddAttribute(154, "class", "table table-bordered table-striped table-sm mb-0");
                        // The header is a fixed markup block: a narrow order column and five equal
                        // columns of one fifth each.
                        __builder2.AddMarkupContent(155, "<thead style=\"text-align:center\"><tr><th style=\"width: 80px;\">Σειρά</th>\r\n                                            <th style=\"width: calc(100%/5)\">Θεση έγκρισης</th>\r\n                                            <th style=\"width: calc(100%/5)\">Υπεύθυνος Έγκρισης</th>\r\n                                            <th style=\"width: calc(100%/5)\">Κατάσταση</th>\r\n                                            <th style=\"width: calc(100%/5)\">Ημ. Τροποποίησης</th>\r\n                                            <th style=\"width: calc(100%/5)\">Σχόλια</th></tr></thead>\r\n                                    ");
                        __builder2.OpenElement(156, "tbody");
                        // One row for each approval, in the order the model holds them. An empty
                        // collection leaves only the header.
                        foreach (var egkrisi in Model.EgkriseisAitisisAdeias)
                        {
                            __builder2.OpenElement(157, "tr");
                            __builder2.OpenElement(158, "td");
                            __builder2.AddAttribute(159, "style", "width:  80px;");
                            __builder2.AddAttribute(160, "class", "text-center");
                            __builder2.AddContent(161, egkrisi.SeiraEgkrisis);
                            __builder2.AddMarkupContent(162, "\r\n                                                    ");
                            __builder2.OpenElement(163, "i");
                            // The icon id and the tooltip's TargetSelector must match. For
                            // approval 42 the id is "egkrisi-42" and the selector is
                            // "#egkrisi-42", so ids must be unique across rows.
                            __builder2.AddAttribute(164, "id", $"egkrisi-{egkrisi.Id}");
                            __builder2.AddAttribute(165, "class", "fas fa-info-circle text-info fa-lg");
                            __builder2.CloseElement();
                            __builder2.AddMarkupContent(166, "\r\n                                                    ");
                            __builder2.OpenComponent<TelerikTooltip>(167);
                            __builder2.AddAttribute(168, "TargetSelector", RuntimeHelpers.TypeCheck<string>($"#egkrisi-{egkrisi.Id}"));
                            __builder2.AddAttribute(169, "ShowOn", RuntimeHelpers.TypeCheck<TooltipShowEvent>(TooltipShowEvent.Hover));
                            __builder2.AddAttribute(170, "Width", "300px");
                            __builder2.AddAttribute(171, "Position", RuntimeHelpers.TypeCheck<TooltipPosition>(TooltipPosition.Right));
                            // The template ignores its context and shows the approval's rule
                            // description.
                            __builder2.AddAttribute(172, "Template", (RenderFragment<Telerik.Blazor.Components.TooltipTemplateContext>)((Telerik.Blazor.Components.TooltipTemplateContext tmp) => (__builder3) => {
                                __builder3.AddContent(173, egkrisi.AitisiAdeiasEgkrisiRithmisiPerigrafi);
                            }
                            ));
                            __builder2.CloseComponent();
                            __builder2.CloseElement();
                            __builder2.AddMarkupContent(174, "\r\n                                                ");
                            __builder2.OpenElement(175, "td");
                            __builder2.AddAttribute(176, "style", "width: calc(100%/5)");
                            __builder2.OpenElement(177, "div");
                            __builder2.AddAttribute(178, "class", "d-flex align-items-center");
                            // A position is preferred over a unit when both descriptions are
                            // present. With neither, a dash is shown. The link buttons open the
                            // position or unit page in a new tab.
                            if (!string.IsNullOrEmpty(egkrisi.ThesiPouEgkrineiPerigrafi))
                            {
                                __builder2.OpenElement(179, "a");
                                __builder2.AddAttribute(180, "href", "/Thesi/" + egkrisi.ThesiEgkrisisId);
                                __builder2.AddAttribute(181, "target", "_blank");
                                __builder2.AddAttribute(182, "class", "btn btn-primary btn-sm me-2");
                                __builder2.AddAttribute(183, "style", "margin-bottom: 0.15rem !important;padding: 0 0.25rem;");
                                __builder2.AddMarkupContent(184, "<i class=\"fas fa-th\"></i>");
                                __builder2.CloseElement();
                                __builder2.AddContent(185, egkrisi.ThesiPouEgkrineiPerigrafi);
                            }
                            else if (!string.IsNullOrEmpty(egkrisi.MonadaPouEgkrineiPerigrafi))
                            {
                                __builder2.OpenElement(186, "a");
                                __builder2.AddAttribute(187, "href", "/Monada/" + egkrisi.MonadaPouEgkrineiId);
                                __builder2.AddAttribute(188, "target", "_blank");
                                __builder2.AddAttribute(189, "class", "btn btn-primary btn-sm me-2");
                                __builder2.AddAttribute(190, "style", "margin-bottom: 0.15rem !important;padding: 0 0.25rem;");
                                __builder2.AddMarkupContent(191, "<i class=\"fas fa-cube\"></i>");
                                __builder2.CloseElement();
                                __builder2.AddContent(192, egkrisi.MonadaPouEgkrineiPerigrafi);
                            }
                            else
                            {
                                __builder2.AddMarkupContent(193, "<span> - </span>");
                            }
                            __builder2.CloseElement();
                            __builder2.CloseElement();
                            __builder2.AddMarkupContent(194, "\r\n                                                ");
                            __builder2.OpenElement(195, "td");
                            __builder2.AddAttribute(196, "style", "width: calc(100%/5)");
                            // Without an approver id the cell shows a dash and no navigation link.
                            if (egkrisi.ErgazomenosEgkrisisId.HasValue)
                            {
                                __builder2.OpenElement(197, "div");
                                __builder2.AddAttribute(198, "class", "d-flex align-items-center");
                                __builder2.OpenComponent<ErgazomenosNavigation>(199);
                                __builder2.AddAttribute(200, "ErgazomenosId", RuntimeHelpers.TypeCheck<int?>(egkrisi.ErgazomenosEgkrisisId));
                                __builder2.AddAttribute(201, "Text", RuntimeHelpers.TypeCheck<string>(egkrisi.EgkritisOnomateponimo));
                                __builder2.CloseComponent();
                                // Marks the row whose approver is the logged-in employee with a
                                // pointing-hand icon.
                                if (egkrisi.ErgazomenosEgkrisisId.HasValue && (_appStateSrv.User.ErgazomenosId == egkrisi.ErgazomenosEgkrisisId))
                                {
                                    __builder2.AddMarkupContent(202, "<i class=\"far fa-hand-point-left text-primary ml-2\"></i>");
                                }
                                __builder2.CloseElement();
                            }
                            else
                            {
                                __builder2.AddMarkupContent(203, "<span> - </span>");
                            }
                            __builder2.CloseElement();
                            __builder2.AddMarkupContent(204, "\r\n                                                ");
                            __builder2.OpenElement(205, "td");
                            __builder2.AddAttribute(206, "class", "text-center");
                            __builder2.AddAttribute(207, "style", "width: calc(100%/5)");
                            // Shows the status through its description rather than the raw enum
                            // name.
                            __builder2.AddContent(208, egkrisi.KatastasiEgrisisAitisis.GetDescription());
                            __builder2.CloseElement();
                            __builder2.AddMarkupContent(209, "\r\n                                                ");
                            __builder2.OpenElement(210, "td");
                            __builder2.AddAttribute(211, "class", "text-center");
                            __builder2.AddAttribute(212, "style", "width: calc(100%/5)");
                            // Formats the modification date with time, for example "05/03/2021
                            // 14:30", and falls back to " - " when it is null.
                            __builder2.AddContent(213, egkrisi.ImerominiaTropopoiisis?.ToString("dd/MM/yyyy HH:mm") ?? " - ");
                            __builder2.CloseElement();
                            __builder2.AddMarkupContent(214, "\r\n                                                ");
                            __builder2.OpenElement(215, "td");
                            __builder2.AddAttribute(216, "class", "text-center");
                            __builder2.AddAttribute(217, "style", "width: calc(100%/5)");
                            // Only approvals that GetIsSxoliaEgkrisisEnabled allows get an
                            // editable comment. Any other row shows the stored text or a dash.
                            if (GetIsSxoliaEgkrisisEnabled(egkrisi))
                            {
                                __builder2.OpenElement(218, "input");
                                __builder2.AddAttribute(219, "type", "text");
                                __builder2.AddAttribute(220, "class", "form-control");
                                __builder2.AddAttribute(221, "value", BindConverter.FormatValue(egkrisi.Scholio));
                                // The binder writes straight into egkrisi.Scholio on the change
                                // event, so the text reaches the model when the field is
                                // committed, not on every keystroke.
                                __builder2.AddAttribute(222, "onchange", EventCallback.Factory.CreateBinder(this, __value => egkrisi.Scholio = __value, egkrisi.Scholio));
                                // Tells the renderer that the browser itself updates "value", so
                                // later renders compare against the edited text.
                                __builder2.SetUpdatesAttributeName("value");
                                __builder2.CloseElement();
                            }
                            else
                            {
                                __builder2.AddContent(223, (!string.IsNullOrWhiteSpace(egkrisi.Scholio)) ? egkrisi.Scholio : " - ");
                            }
                            __builder2.CloseElement();
                            __builder2.CloseElement();
                        }
                        // Closes tbody, table, the col-12 column and the row.
                        __builder2.CloseElement();
                        __builder2.CloseElement();
                        __builder2.CloseElement();
                        __builder2.CloseElement();
                        // Warns that earlier approvers in the order must act before this user can
                        // approve or reject.
                        if (AitisiAdeiasPermisions.AnamenetaiEgkrisiApoProigoumenousEgkrites(Model, _appStateSrv.User, _appStateSrv.ProsopikoFrontEndOptions.AdeiesOptions))
                        {
                            __builder2.AddMarkupContent(224, "<div class=\"alert alert-warning d-flex align-items-center mt-2\" role=\"alert\"><i class=\"fas fa-exclamation-circle fa-2x mr-1\"></i>\r\n                                <span>\r\n                                    Απαιτείται έγκριση από τους προηγούμενους κατά σειρά προτεραιότητας Υπέυθυνους Έγκρισης, προκειμένου να μπορείτε να εγκρίνετε ή να απορρίψετε την Αίτηση Αδείας.\r\n                                </span></div>");
                        }
                    }
                    // The button bar has three groups: left (save, delete, decision), middle
                    // (submit and undo actions) and right (reject and approve).
                    if (IsButtonsSectionVisible)
                    {
                        __builder2.OpenElement(225, "div");
                        __builder2.AddAttribute(226, "class", "d-flex flex-wrap align-items-center justify-content-center m-1 form-actions mt-3 pb-1");
                        __builder2.AddAttribute(227, "id", "aitisi-action-buttons");
                        __builder2.OpenElement(228, "div");
                        __builder2.AddAttribute(229, "class", "d-flex flex-wrap align-items-center left-buttons");
                        // Save and delete call their handlers directly. The remaining buttons only
                        // set a Dialogs key, so their action runs wherever that key is read.
                        if (IsSaveButtonVisible)
                        {
                            __builder2.OpenElement(230, "button");
                            __builder2.AddAttribute(231, "class", "btn btn-primary mr-1 mb-0 px-3 text-uppercase");
                            __builder2.AddAttribute(232, "type", "button");
                            __builder2.AddAttribute(233, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await OnSaveClicked()));
                            __builder2.AddMarkupContent(234, "<i class=\"far fa-save\"></i> ");
                            // Each button's caption is the action's description, so a label
                            // changes in one place on the enum.
                            __builder2.AddContent(235, AitisiAdeiasActions.Save.GetDescription());
                            __builder2.CloseElement();
                        }
                        if (IsDeleteButtonVisible)
                        {
                            __builder2.OpenElement(236, "button");
                            __builder2.AddAttribute(237, "class", "btn btn-danger mr-1 mb-0 px-3 text-uppercase");
                            __builder2.AddAttribute(238, "type", "button");
                            __builder2.AddAttribute(239, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await OnDeleteButtonClicked()));
                            __builder2.AddMarkupContent(240, "<i class=\"far fa-trash-alt\"></i> ");
                            __builder2.AddContent(241, AitisiAdeiasActions.Delete.GetDescription());
                            __builder2.CloseElement();
                        }
                        if (IsEkdosiApofasisButtonVisible)
                        {
                            __builder2.OpenElement(242, "button");
                            __builder2.AddAttribute(243, "class", "btn btn-primary mr-1 mb-0 px-3 text-uppercase");
                            __builder2.AddAttribute(244, "type", "button");
                            __builder2.AddAttribute(245, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Dialogs["IsEkdosiApofasisDialogOpen"] = true));
                            __builder2.AddMarkupContent(246, "<i class=\"fas fa-stamp\"></i> ");
                            __builder2.AddContent(247, AitisiAdeiasActions.EkdosiApofasis.GetDescription());
                            __builder2.CloseElement();
                        }
                        __builder2.CloseElement();
                        // The middle group is emitted only if at least one of its four buttons
                        // will show, so no empty container is left.
                        if (IsYpovoliButtonVisible || IsAkirosiVisible || IsOlikiAnaklisiButtonVisible || IsAnairesiAkirosisVisible)
                        {
                            __builder2.OpenElement(248, "div");
                            __builder2.AddAttribute(249, "class", "middle-buttons");
                            if (IsYpovoliButtonVisible)
                            {
                                __builder2.OpenElement(250, "button");
                                __builder2.AddAttribute(251, "class", "btn btn-primary mb-0 mr-1 px-3 text-uppercase");
                                __builder2.AddAttribute(252, "type", "button");
                                __builder2.AddAttribute(253, "name", "ypovoli-button");
                                __builder2.AddAttribute(254, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Dialogs["IsYpovoliDialogOpen"] = true));
                                __builder2.AddMarkupContent(255, "<i class=\"fas fa-share-square\"></i> ");
                                __builder2.AddContent(256, AitisiAdeiasActions.Ypovoli.GetDescription());
                                __builder2.CloseElement();
                            }
                            if (IsAkirosiVisible)
                            {
                                __builder2.OpenElement(257, "button");
                                __builder2.AddAttribute(258, "class", "btn btn-warning mb-0 mr-1 px-3 text-uppercase");
                                __builder2.AddAttribute(259, "type", "button");
                                __builder2.AddAttribute(260, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Dialogs["IsAkirosiDialogOpen"] = true));
                                __builder2.AddMarkupContent(261, "<i class=\"fas fa-undo-alt\"></i> ");
                                __builder2.AddContent(262, AitisiAdeiasActions.Akirosi.GetDescription());
                                __builder2.CloseElement();
                            }
                            if (IsOlikiAnaklisiButtonVisible)
                            {
                                __builder2.OpenElement(263, "button");
                                __builder2.AddAttribute(264, "class", "btn btn-warning mb-0 mr-1 px-3 text-uppercase");
                                __builder2.AddAttribute(265, "type", "button");
                                __builder2.AddAttribute(266, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Dialogs["IsOlikiAnaklisiDialogOpen"] = true));
                                __builder2.AddMarkupContent(267, "<i class=\"fas fa-undo-alt\"></i> ");
                                __builder2.AddContent(268, AitisiAdeiasActions.AnaklisiOliki.GetDescription());
                                __builder2.CloseElement();
                            }
                            if (IsAnairesiAkirosisVisible)
                            {
                                __builder2.OpenElement(269, "button");
                                __builder2.AddAttribute(270, "class", "btn btn-warning mb-0 mr-1 px-3 text-uppercase");
                                __builder2.AddAttribute(271, "type", "button");
                                __builder2.AddAttribute(272, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Dialogs["IsAnairesiAkirosisDialogOpen"] = true));
                                __builder2.AddMarkupContent(273, "<i class=\"fas fa-undo-alt\"></i> ");
                                __builder2.AddContent(274, AitisiAdeiasActions.AnairesiAkirosis.GetDescription());
                                __builder2.CloseElement();
                            }
                            __builder2.CloseElement();
                        }
                        // The right group checks the reject and approve permissions once for the
                        // container and again for each button, so they are evaluated twice per
                        // render.
                        if (AitisiAdeiasPermisions.IsAllowedAporipsi(Model, _appStateSrv.User, _appStateSrv.ProsopikoFrontEndOptions.AdeiesOptions) || AitisiAdeiasPermisions.IsAllowedEgkrisi(Model, _appStateSrv.User, _appStateSrv.ProsopikoFrontEndOptions.AdeiesOptions))
                        {
                            __builder2.OpenElement(275, "div");
                            __builder2.AddAttribute(276, "class", "right-buttons");
                            // Rejection only opens its dialog.
                            if (AitisiAdeiasPermisions.IsAllowedAporipsi(Model, _appStateSrv.User, _appStateSrv.ProsopikoFrontEndOptions.AdeiesOptions))
                            {
                                __builder2.OpenElement(277, "button");
                                __builder2.AddAttribute(278, "class", "btn btn-danger mb-0 mr-1 px-3 text-uppercase");
                                __builder2.AddAttribute(279, "type", "button");
                                __builder2.AddAttribute(280, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Dialogs["IsAporripsiDialogOpen"] = true));
                                __builder2.AddMarkupContent(281, "<i class=\"fas fa-times\"></i> ");
                                __builder2.AddContent(282, AitisiAdeiasActions.Aporripsi.GetDescription());
                                __builder2.CloseElement();
                            }
                            // Approval only opens its dialog.
                            if (AitisiAdeiasPermisions.IsAllowedEgkrisi(Model, _appStateSrv.User, _appStateSrv.ProsopikoFrontEndOptions.AdeiesOptions))
                            {
                                __builder2.OpenElement(283, "button");
                                __builder2.AddAttribute(284, "class", "btn btn-success mb-0 mr-1 px-3 text-uppercase");
                                __builder2.AddAttribute(285, "type", "button");
                                __builder2.AddAttribute(286, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => Dialogs["IsEgkrisiDialogOpen"] = true));
                                __builder2.AddMarkupContent(287, "<i class=\"fas fa-check\"></i> ");
                                __builder2.AddContent(288, AitisiAdeiasActions.Egkrisi.GetDescription());
                                __builder2.CloseElement();
                            }
                            __builder2.CloseElement();
                        }
                        // Closes the aitisi-action-buttons container.
                        __builder2.CloseElement();
                    }
                }
            }
        }
    }
}

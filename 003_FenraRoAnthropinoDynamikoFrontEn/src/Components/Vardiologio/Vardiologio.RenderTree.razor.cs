/*
 * Builds the shift-schedule page by hand as a render tree. Inside one section it shows the
 * employee filter bar. While the schedule is visible, the section also holds a card with the
 * Orario and Vardies pickers, the mode and list-assignment buttons, week navigation with save and
 * undo, the error and warning counts, and a table of day columns beside the employee list. After
 * the section come the modals for adding a shift, listing errors and warnings, assigning from a
 * list, usage instructions and confirming undo. All state is read from component fields and
 * _vardiologioStateService, and every user action returns through an event callback to a handler
 * that changes those fields for the next render.
 */
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ergazomenos;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.AnthropinoDynamiko.Utilities.Logic;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Newtonsoft.Json;
using Sotsera.Blazor.Toaster.Core.Models;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Microsoft.AspNetCore.SignalR.Client;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Vardiologio
{
    public partial class Vardiologio
    {
        /// <summary>
        /// Builds the schedule page by hand. Blazor diffs the render tree by these sequence
        /// numbers, so each number must stay fixed for its spot in the code. Numbers left out
        /// between blocks (for example 217 to 222) leave room for the seven attributes each
        /// AddCreateVardiaButton call emits inside its own region.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The browser title is set through PageTitle, whose content is a fragment holding only
            // the plain title text.
            builder.OpenComponent<PageTitle>(0);
            builder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder =>
            {
                titleBuilder.AddMarkupContent(2, "Βαρδιολόγιο");
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(3, "\r\n\r\n");

            // This section holds the filter bar and the schedule card. It closes near the end of
            // the method, and the modals follow outside it.
            builder.OpenElement(4, "section");
            // The filter bar appears only once a subset request exists, so its callbacks never see
            // a null request.
            if (ErgazomenoiSubsetRequest != null)
            {
                // The filter bar reports a single changed filter and whole filter sets through
                // separate callbacks. It receives the current EidosOrariouFilter and
                // OrganogrammaFilters.
                builder.OpenComponent<ErgazomenosFilters>(5);
                // Both filter callbacks are async lambdas that await their handler, so the
                // EventCallback re-renders only after the handler's work completes.
                builder.AddAttribute(6, "FilterChanged", EventCallback.Factory.Create<PropertyFilter>(this, async filter => await OnErgazomenosFilterChanged(filter)));
                builder.AddAttribute(7, "FiltersChanged", EventCallback.Factory.Create<PropertyFilter[]>(this, async filters => await OnErgazomenosFiltersChanged(filters)));
                builder.AddAttribute(8, "FiltersAccessRegion", FiltersAccessRegion.Vardiologio);
                builder.AddAttribute(9, "EidiOrariou", EidosOrariouFilter);
                builder.AddAttribute(10, "SelectedOrganogrammaFilters", OrganogrammaFilters);
                // The same request object also goes to the employee list further down, so the
                // filter bar and the list work on one shared SubsetRequest.
                builder.AddAttribute(11, "SubsetRequest", ErgazomenoiSubsetRequest);
                // Created without a type argument, so the handler is called with no value.
                builder.AddAttribute(12, "OrganogrammaFiltersSetupCompleted", EventCallback.Factory.Create(this, OrganogrammaFiltersSetupCompleted));
                builder.CloseComponent();
            }

            // When the schedule is hidden, only the filter bar renders inside the section. The
            // modals below are still added.
            if (IsVardiologioVisible)
            {
                builder.OpenElement(13, "div");
                builder.AddAttribute(14, "class", "card p-0");

                builder.OpenElement(15, "div");
                // The card header lays out the title, the picker group and the button group in one
                // wrapping flex row spread across its width.
                builder.AddAttribute(16, "class", "card-header gradient-header py-1 d-flex align-items-center justify-content-between flex-wrap");
                builder.OpenElement(17, "div");
                builder.AddAttribute(18, "class", "d-flex align-items-center");
                builder.OpenElement(19, "h4");
                builder.AddAttribute(20, "class", "card-title my-auto mr-auto d-flex align-items-center flex-wrap");
                // The icon and the title are a single raw markup frame. The instructions button
                // that follows sits inside the same h4.
                builder.AddMarkupContent(21, "<i class=\"fas fa-user-clock mr-1\"></i>\r\n                        Βαρδιολόγιο\r\n                        ");
                builder.OpenComponent<EgButton>(22);
                // Sets the flag that opens the instructions modal near the end of the tree.
                builder.AddAttribute(23, "OnClickButton", EventCallback.Factory.Create(this, () => { IsOdigiesMOdalOpen = true; }));
                builder.AddAttribute(24, "IconClass", "fas fa-info-circle");
                builder.AddAttribute(25, "IconMargin", "ml-1");
                builder.AddAttribute(26, "ButtonText", "ΟΔΗΓΙΕΣ ΧΡΗΣΗΣ");
                builder.AddAttribute(27, "ButtonClass", "btn-info btn-sm m-0 ml-1");
                builder.CloseComponent();
                // These two closes end the h4 and its wrapper div, which leaves the header open
                // for the picker and button groups.
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(28, "\r\n                ");

                // This group holds the Orario picker and, once an Orario is chosen, the shift
                // picker beside it.
                builder.OpenElement(29, "div");
                builder.AddAttribute(30, "class", "d-flex align-items-center");
                // A null Orario is allowed here. Without an Orario the combo shows the
                // placeholder, and the asterisk below marks the field as required.
                if (OrariaSubset != null)
                {
                    builder.OpenElement(31, "div");
                    builder.OpenComponent<RequiredLabel>(32);
                    builder.AddAttribute(33, "LabelText", "ΩΡΑΡΙΟ");
                    // The asterisk depends on SelectedOrario, not on the combo's own value, so it
                    // clears only after the handler has set SelectedOrario.
                    builder.AddAttribute(34, "IsAsteriskVisible", SelectedOrario == null);
                    builder.AddAttribute(35, "Class", "mb-0 small");
                    builder.CloseComponent();
                    builder.AddMarkupContent(36, "\r\n                            ");
                    // The combo offers the Data of OrariaSubset, binds by Id and shows Perigrafi.
                    // Its value type is int?, so a missing Orario shows as no value.
                    builder.OpenComponent<TelerikComboBox<OrarioDetailDto, int?>>(37);
                    builder.AddAttribute(38, "Class", "w-100");
                    builder.AddAttribute(39, "Filterable", true);
                    builder.AddAttribute(40, "FilterOperator", StringFilterOperator.Contains);
                    builder.AddAttribute(41, "Placeholder", "Επιλογή...");
                    builder.AddAttribute(42, "Data", OrariaSubset.Data);
                    builder.AddAttribute(43, "ValueField", "Id");
                    builder.AddAttribute(44, "TextField", "Perigrafi");
                    // With the clear button off, a chosen Orario can be changed from this combo
                    // but not emptied.
                    builder.AddAttribute(45, "ClearButton", false);
                    builder.AddAttribute(46, "Value", SelectedOrario?.Id);
                    // The combo has no ValueExpression and writes nothing itself. Its shown value
                    // comes only from SelectedOrario, which is left to OnSelectedOrarioChanged to
                    // update.
                    builder.AddAttribute(47, "ValueChanged", EventCallback.Factory.Create<int?>(this, async key => await OnSelectedOrarioChanged(key)));
                    builder.CloseComponent();
                    builder.CloseElement();
                }
                // The shift picker needs a chosen Orario, because its options are that Orario's
                // Vardies.
                if (SelectedOrario != null)
                {
                    builder.OpenElement(48, "div");
                    builder.AddAttribute(49, "class", "ml-1");
                    builder.OpenComponent<RequiredLabel>(50);
                    builder.AddAttribute(51, "LabelText", "ΒΑΡΔΙΕΣ");
                    builder.AddAttribute(52, "IsAsteriskVisible", false);
                    builder.AddAttribute(53, "Class", "mb-0 small");
                    builder.CloseComponent();
                    builder.AddMarkupContent(54, "\r\n                            ");
                    // The multiselect needs a List, so the Vardies of the chosen Orario are copied
                    // into a new list on every render.
                    var vardies = SelectedOrario?.Vardies?.ToList() ?? new List<OrarioVardiaDto>();
                    // The multiselect's items are OrarioVardiaDto rows, and its values are their
                    // int Ids, shown by Perigrafi.
                    builder.OpenComponent<TelerikMultiSelect<OrarioVardiaDto, int>>(55);
                    builder.AddAttribute(56, "Class", "w-100");
                    builder.AddAttribute(57, "FilterOperator", StringFilterOperator.Contains);
                    builder.AddAttribute(58, "Filterable", true);
                    // With AutoClose off, the list stays open while several shifts are picked in a
                    // row.
                    builder.AddAttribute(59, "AutoClose", false);
                    builder.AddAttribute(60, "Data", vardies);
                    // The chosen ids come from SelectedVardiesIds. Each change hands the full new
                    // id list to OnSelectedVardiesChanged inside a statement lambda, so any value
                    // that method returns is discarded.
                    builder.AddAttribute(61, "Value", SelectedVardiesIds);
                    builder.AddAttribute(62, "ValueChanged", EventCallback.Factory.Create<List<int>>(this, ids => { OnSelectedVardiesChanged(ids); }));
                    builder.AddAttribute(63, "ValueField", "Id");
                    builder.AddAttribute(64, "TextField", "Perigrafi");
                    builder.AddAttribute(65, "Placeholder", "Επιλογή...");
                    builder.AddAttribute(66, "ClearButton", true);
                    builder.CloseComponent();
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.AddMarkupContent(67, "\r\n                ");

                // A column of two stacked buttons ends the header.
                builder.OpenElement(68, "div");
                builder.AddAttribute(69, "class", "d-flex flex-column");
                builder.OpenComponent<EgButton>(70);
                // A single flag switches between assigning to predefined shifts and creating
                // one-off shifts. The button text names the mode the click switches to, not the
                // current one.
                builder.AddAttribute(71, "OnClickButton", EventCallback.Factory.Create(this, () => { IsEditMode = !IsEditMode; }));
                builder.AddAttribute(72, "ButtonClass", "btn-light btn-sm my-auto mb-0");
                builder.AddAttribute(73, "ButtonText", IsEditMode ? "Δημιουργία Βάρδιας εκτός Προκαθορισμένων" : "Ανάθεση σε προκαθορισμένη Βάρδια");
                // The icon follows the same flag as the text: an edit icon while IsEditMode is
                // true, a user icon while it is false.
                builder.AddAttribute(74, "IconClass", IsEditMode ? "fas fa-edit" : "fas fa-user");
                // Switching modes stays disabled until an Orario is chosen.
                builder.AddAttribute(75, "Disabled", SelectedOrario == null);
                builder.CloseComponent();
                builder.AddMarkupContent(76, "\r\n                    ");
                builder.OpenComponent<EgButton>(77);
                // OnAnathesiApoListaClicked is passed as a method group.
                builder.AddAttribute(78, "OnClickButton", EventCallback.Factory.Create(this, OnAnathesiApoListaClicked));
                builder.AddAttribute(79, "ButtonClass", "btn-light btn-sm mb-0 mt-1");
                builder.AddAttribute(80, "ButtonText", "Ανάθεση Από Λίστα");
                builder.AddAttribute(81, "IconClass", "fas fa-list");
                // Assigning from a list needs an Orario and is blocked while one-off shift
                // creation is on.
                builder.AddAttribute(82, "Disabled", SelectedOrario == null || IsEditMode);
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
                builder.AddMarkupContent(83, "\r\n            ");

                builder.OpenElement(84, "div");
                builder.AddAttribute(85, "class", "card-body p-1");
                builder.OpenElement(86, "div");
                builder.AddAttribute(87, "class", "row form-group mb-1");
                builder.OpenElement(88, "div");
                builder.AddAttribute(89, "class", "col");
                // The options panel is passed as the Content fragment. Its frames continue the
                // numbering from 93 inside that fragment.
                builder.OpenComponent<EgFieldSet>(90);
                builder.AddAttribute(91, "Label", "ΕΠΙΛΟΓΕΣ ΑΝΑΘΕΣΗΣ");
                builder.AddAttribute(92, "Content", (RenderFragment)(optionsBuilder =>
                {
                    // This row lays out the year picker, the week picker with its arrows, and the
                    // save and undo buttons on one line.
                    optionsBuilder.OpenElement(93, "div");
                    optionsBuilder.AddAttribute(94, "class", "d-flex align-items-center");
                    optionsBuilder.OpenElement(95, "div");
                    optionsBuilder.AddAttribute(96, "class", "d-flex flex-grow-2");
                    // The year picker lists the Eti pairs, binds by Key and shows Value. A change
                    // goes to OnEtosChanged with the chosen year.
                    optionsBuilder.OpenComponent<TelerikComboBox<Pair<int, string>, int>>(97);
                    optionsBuilder.AddAttribute(98, "Class", "w-100");
                    optionsBuilder.AddAttribute(99, "FilterOperator", StringFilterOperator.Contains);
                    optionsBuilder.AddAttribute(100, "Filterable", true);
                    optionsBuilder.AddAttribute(101, "Data", Eti);
                    optionsBuilder.AddAttribute(102, "ValueField", "Key");
                    optionsBuilder.AddAttribute(103, "TextField", "Value");
                    // The year binds as a plain int and cannot be cleared from this combo.
                    optionsBuilder.AddAttribute(104, "Value", SelectedEtos);
                    optionsBuilder.AddAttribute(105, "ClearButton", false);
                    optionsBuilder.AddAttribute(106, "ValueChanged", EventCallback.Factory.Create<int>(this, etos => OnEtosChanged(etos)));
                    optionsBuilder.CloseComponent();
                    optionsBuilder.CloseElement();
                    optionsBuilder.AddMarkupContent(107, "\r\n                                    ");

                    optionsBuilder.OpenElement(108, "div");
                    optionsBuilder.AddAttribute(109, "class", "d-flex mx-3 flex-grow-1");
                    // The week picker lists Evdomades, keyed by each week's string Key. A change
                    // is awaited in OnEvdomadaChangedAsync.
                    optionsBuilder.OpenComponent<TelerikComboBox<Evdomada, string>>(110);
                    optionsBuilder.AddAttribute(111, "Class", "w-75");
                    optionsBuilder.AddAttribute(112, "FilterOperator", StringFilterOperator.Contains);
                    optionsBuilder.AddAttribute(113, "Filterable", true);
                    optionsBuilder.AddAttribute(114, "Data", Evdomades);
                    optionsBuilder.AddAttribute(115, "ValueField", "Key");
                    optionsBuilder.AddAttribute(116, "TextField", "Perigrafi");
                    // Unlike the other bindings, this reads SelectedEvdomada without a null check.
                    // A week must therefore be selected before the card renders.
                    optionsBuilder.AddAttribute(117, "Value", SelectedEvdomada.Key);
                    optionsBuilder.AddAttribute(118, "ClearButton", false);
                    optionsBuilder.AddAttribute(119, "ValueChanged", EventCallback.Factory.Create<string>(this, async key => await OnEvdomadaChangedAsync(key)));
                    optionsBuilder.CloseComponent();
                    optionsBuilder.AddMarkupContent(120, "\r\n                                        \r\n                                        ");
                    optionsBuilder.OpenComponent<EgButton>(121);
                    // The left arrow passes false and the right arrow passes true to
                    // OnEvdomadaButtonClicked.
                    optionsBuilder.AddAttribute(122, "OnClickButton", EventCallback.Factory.Create(this, () => OnEvdomadaButtonClicked(false)));
                    optionsBuilder.AddAttribute(123, "ButtonClass", "btn-info btn-sm m-0 ml-1");
                    // An empty ButtonText with an m-0 icon margin makes these buttons icon-only.
                    optionsBuilder.AddAttribute(124, "ButtonText", "");
                    optionsBuilder.AddAttribute(125, "IconMargin", "m-0");
                    optionsBuilder.AddAttribute(126, "IconClass", "fas fa-arrow-left");
                    optionsBuilder.CloseComponent();
                    optionsBuilder.AddMarkupContent(127, "\r\n                                        ");
                    optionsBuilder.OpenComponent<EgButton>(128);
                    optionsBuilder.AddAttribute(129, "OnClickButton", EventCallback.Factory.Create(this, () => OnEvdomadaButtonClicked(true)));
                    optionsBuilder.AddAttribute(130, "ButtonClass", "btn-info btn-sm m-0 ml-1");
                    optionsBuilder.AddAttribute(131, "ButtonText", "");
                    optionsBuilder.AddAttribute(132, "IconMargin", "m-0");
                    optionsBuilder.AddAttribute(133, "IconClass", "fas fa-arrow-right");
                    optionsBuilder.CloseComponent();
                    optionsBuilder.CloseElement();
                    optionsBuilder.AddMarkupContent(134, "\r\n                                    ");

                    optionsBuilder.OpenComponent<EgButton>(135);
                    // SaveVardiologio is passed as a method group, and the button stays disabled
                    // while there are no changes.
                    optionsBuilder.AddAttribute(136, "OnClickButton", EventCallback.Factory.Create(this, SaveVardiologio));
                    optionsBuilder.AddAttribute(137, "ButtonClass", "btn-primary m-0");
                    optionsBuilder.AddAttribute(138, "ButtonText", "Αποθήκευση βαρδιών");
                    // HasChanges is evaluated again on every render, so Save and Undo turn on and
                    // off as edits are made or reverted.
                    optionsBuilder.AddAttribute(139, "Disabled", !VardiologioHasChanges());
                    optionsBuilder.CloseComponent();
                    optionsBuilder.AddMarkupContent(140, "\r\n                                    \r\n                                    ");
                    optionsBuilder.OpenComponent<EgButton>(141);
                    // Undo does not revert here. It only opens the confirmation dialog added at
                    // the end of the tree.
                    optionsBuilder.AddAttribute(142, "OnClickButton", EventCallback.Factory.Create(this, () => { IsRevertChangesModalOpen = true; }));
                    optionsBuilder.AddAttribute(143, "ButtonClass", "btn-primary m-0 ml-1");
                    optionsBuilder.AddAttribute(144, "ButtonText", "Αναίρεση αλλαγών");
                    optionsBuilder.AddAttribute(145, "IconClass", "fas fa-undo");
                    optionsBuilder.AddAttribute(146, "Disabled", !VardiologioHasChanges());
                    optionsBuilder.CloseComponent();
                    optionsBuilder.CloseElement();

                    // The Orario information row renders only when an Orario is chosen, since
                    // every value in it is read from SelectedOrario.
                    if (SelectedOrario != null)
                    {
                        // A thin rule separates the controls above from the Orario information
                        // below.
                        optionsBuilder.AddMarkupContent(147, "<hr style=\"margin:0.5rem 0;\">\r\n                                    ");
                        optionsBuilder.OpenElement(148, "div");
                        optionsBuilder.AddAttribute(149, "class", "d-flex align-items-center flex-wrap");
                        optionsBuilder.AddMarkupContent(150, "<b>ΠΛΗΡΟΦΟΡΙΕΣ ΩΡΑΡΙΟΥ: </b>\r\n                                        ");
                        optionsBuilder.OpenElement(151, "span");
                        optionsBuilder.AddAttribute(152, "class", "badge badge-light text-primary");
                        optionsBuilder.AddAttribute(153, "style", "font-size: 0.9rem;");
                        optionsBuilder.AddMarkupContent(154, "\r\n                                            Αναμενόμενες Ώρες Εβδ.: ");
                        optionsBuilder.OpenElement(155, "b");
                        // The weekly total is stored in minutes. Dividing by the decimal 60m keeps
                        // fractions, for example 2250 minutes shows as 37.5.
                        optionsBuilder.AddContent(156, SelectedOrario.LeptaEvdomadiaios / 60m);
                        optionsBuilder.CloseElement();
                        optionsBuilder.CloseElement();
                        optionsBuilder.AddMarkupContent(157, "\r\n                                        ");
                        optionsBuilder.OpenElement(158, "span");
                        optionsBuilder.AddAttribute(159, "class", "badge badge-light text-primary ml-1");
                        optionsBuilder.AddAttribute(160, "style", "font-size: 0.9rem;");
                        optionsBuilder.AddMarkupContent(161, "\r\n                                            Πολλαπλές Βάρδιες Ημερησίως: ");
                        // MarkupString renders the chosen icon tag as raw HTML instead of escaped
                        // text. It shows a green check when several shifts per day are allowed and
                        // a red cross otherwise.
                        optionsBuilder.AddContent(162, new MarkupString(SelectedOrario.EpitrepetaiParapanwApoMiaAnathesiVardiasImerisios
                            ? "<i class='fas fa-check text-success'></i>"
                            : "<i class='fas fa-times text-danger'></i>"));
                        optionsBuilder.CloseElement();
                        // The daily maximum badge appears only when the Orario sets a maximum.
                        // Otherwise nothing is shown for it.
                        if (SelectedOrario.MaxOresErgasiasImerisios.HasValue)
                        {
                            optionsBuilder.OpenElement(163, "span");
                            optionsBuilder.AddAttribute(164, "class", "badge badge-light text-primary ml-1");
                            optionsBuilder.AddAttribute(165, "style", "font-size: 0.9rem;");
                            optionsBuilder.AddMarkupContent(166, "\r\n                                                Μέγιστες Ώρες Ημερησίως: ");
                            optionsBuilder.OpenElement(167, "b");
                            // The daily maximum prints as stored, without the minute conversion
                            // used for the weekly total.
                            optionsBuilder.AddContent(168, SelectedOrario.MaxOresErgasiasImerisios.Value);
                            optionsBuilder.CloseElement();
                            optionsBuilder.CloseElement();
                        }
                        optionsBuilder.CloseElement();
                    }
                }));
                builder.CloseComponent();
                builder.CloseElement();

                // The checks panel and its error and warning counts appear only when there is at
                // least one shift cell.
                if (KeliVardiasVms?.Any() ?? false)
                {
                    // This column takes a quarter of the row at medium widths and wider, beside
                    // the options column.
                    builder.OpenElement(169, "div");
                    builder.AddAttribute(170, "class", "col-md-3 my-auto");
                    builder.OpenComponent<EgFieldSet>(171);
                    builder.AddAttribute(172, "Label", "ΕΛΕΓΧΟΙ");
                    builder.AddAttribute(173, "Content", (RenderFragment)(checksBuilder =>
                    {
                        checksBuilder.OpenElement(174, "div");
                        checksBuilder.AddAttribute(175, "class", "d-flex align-items-center justify-content-center");
                        checksBuilder.OpenElement(176, "div");
                        checksBuilder.AddAttribute(177, "class", "d-flex align-items-center justify-content-between py-1 mr-2 flex-wrap");

                        checksBuilder.OpenElement(178, "button");
                        checksBuilder.AddAttribute(179, "type", "button");
                        checksBuilder.AddAttribute(180, "class", "btn btn-light btn-sm mb-0");
                        checksBuilder.AddAttribute(181, "title", "Προβολή Σφαλμάτων");
                        // A plain button's onclick takes an EventCallback of MouseEventArgs. This
                        // click opens the errors modal, and the warnings button below opens the
                        // warnings modal the same way.
                        checksBuilder.AddAttribute(182, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { IsModalErrorsOpen = true; }));
                        checksBuilder.AddMarkupContent(183, "\r\n                                                ΣΦΑΛΜΑΤΑ ");
                        checksBuilder.OpenElement(184, "span");
                        checksBuilder.AddAttribute(185, "class", "badge badge-danger text-white");
                        checksBuilder.AddAttribute(186, "style", "font-size: 1.1rem;");
                        checksBuilder.OpenElement(187, "b");
                        // Errors and Warnings are read without a null check, so both must be set
                        // whenever there is at least one shift cell.
                        checksBuilder.AddContent(188, Errors.Count);
                        checksBuilder.CloseElement();
                        checksBuilder.CloseElement();
                        checksBuilder.CloseElement();
                        checksBuilder.AddMarkupContent(189, "\r\n                                            ");

                        checksBuilder.OpenElement(190, "button");
                        checksBuilder.AddAttribute(191, "type", "button");
                        checksBuilder.AddAttribute(192, "class", "btn btn-light btn-sm mb-0");
                        checksBuilder.AddAttribute(193, "title", "Προβολή Προειδοποιήσεων");
                        checksBuilder.AddAttribute(194, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => { IsModalWarningsOpen = true; }));
                        checksBuilder.AddMarkupContent(195, "\r\n                                                ΠΡΟΕΙΔΟΠΟΙΗΣΕΙΣ ");
                        checksBuilder.OpenElement(196, "span");
                        checksBuilder.AddAttribute(197, "class", "badge badge-warning text-white");
                        checksBuilder.AddAttribute(198, "style", "font-size: 1.1rem;");
                        checksBuilder.OpenElement(199, "b");
                        // The warning count uses the same layout as the error count, with a yellow
                        // badge.
                        checksBuilder.AddContent(200, Warnings.Count);
                        checksBuilder.CloseElement();
                        checksBuilder.CloseElement();
                        checksBuilder.CloseElement();

                        checksBuilder.CloseElement();
                        checksBuilder.CloseElement();
                    }));
                    builder.CloseComponent();
                    builder.CloseElement();
                }
                // Closes the row that holds the options and checks columns.
                builder.CloseElement();
                builder.AddMarkupContent(201, "\r\n\r\n                ");

                // The loader sits between the controls and the table and shows while
                // IsLoadingVardiologio is true.
                builder.OpenComponent<EgLoader>(202);
                builder.AddAttribute(203, "IsLoading", IsLoadingVardiologio);
                builder.CloseComponent();
                builder.AddMarkupContent(204, "\r\n\r\n                ");

                builder.OpenElement(205, "div");
                // Horizontal scrolling keeps the wide table inside the card when its columns do
                // not fit.
                builder.AddAttribute(206, "style", "overflow-x:auto");
                // The table also needs the state service, because the body reads its per-week and
                // per-day hour dictionaries.
                if (SelectedOrario != null && _vardiologioStateService != null)
                {
                    // The table is bordered, striped and compact, with a minimum height of 700px.
                    builder.OpenElement(207, "table");
                    builder.AddAttribute(208, "class", "table table-bordered table-striped table-sm");
                    builder.AddAttribute(209, "style", "text-align:center; min-height: 700px;");
                    // The header row needs a week for its dates. Without one, the body is still
                    // built.
                    if (SelectedEvdomada != null)
                    {
                        builder.OpenElement(210, "thead");
                        builder.OpenElement(211, "tr");

                        builder.OpenElement(212, "th");
                        builder.AddAttribute(213, "style", "position:relative;");
                        builder.AddMarkupContent(214, "\r\n                                            Δευτέρα <br> ");
                        // Each day header shows the weekday name and that day's date from the
                        // selected week.
                        builder.AddContent(215, DateHelper.ToDateString(SelectedEvdomada.Deftera));
                        // In one-off mode each day header gets a "+" button. Its absolute position
                        // works against the header's position:relative style.
                        if (IsEditMode)
                        {
                            // The button region takes 216, and the next frame resumes at 223.
                            AddCreateVardiaButton(builder, 216, SelectedEvdomada.Deftera);
                        }
                        builder.CloseElement();
                        builder.AddMarkupContent(223, "\r\n                                        ");

                        builder.OpenElement(224, "th");
                        builder.AddAttribute(225, "style", "position:relative;");
                        builder.AddMarkupContent(226, "\r\n                                            Τρίτη <br> ");
                        builder.AddContent(227, DateHelper.ToDateString(SelectedEvdomada.Triti));
                        if (IsEditMode)
                        {
                            AddCreateVardiaButton(builder, 228, SelectedEvdomada.Triti);
                        }
                        builder.CloseElement();
                        builder.AddMarkupContent(235, "\r\n                                        ");

                        builder.OpenElement(236, "th");
                        builder.AddAttribute(237, "style", "position:relative;");
                        builder.AddMarkupContent(238, "\r\n                                            Τετάρτη <br> ");
                        builder.AddContent(239, DateHelper.ToDateString(SelectedEvdomada.Tetarti));
                        if (IsEditMode)
                        {
                            AddCreateVardiaButton(builder, 240, SelectedEvdomada.Tetarti);
                        }
                        builder.CloseElement();
                        builder.AddMarkupContent(247, "\r\n                                        ");

                        builder.OpenElement(248, "th");
                        builder.AddAttribute(249, "style", "position:relative;");
                        builder.AddMarkupContent(250, "\r\n                                            Πέμπτη <br> ");
                        builder.AddContent(251, DateHelper.ToDateString(SelectedEvdomada.Pempti));
                        if (IsEditMode)
                        {
                            AddCreateVardiaButton(builder, 252, SelectedEvdomada.Pempti);
                        }
                        builder.CloseElement();
                        builder.AddMarkupContent(259, "\r\n                                        ");

                        builder.OpenElement(260, "th");
                        builder.AddAttribute(261, "style", "position:relative;");
                        // Only the Friday name and date sit in their own div, so Friday's button
                        // is a sibling of that div rather than of the text.
                        builder.OpenElement(262, "div");
                        builder.AddMarkupContent(263, "Παρασκευή <br> ");
                        builder.AddContent(264, DateHelper.ToDateString(SelectedEvdomada.Paraskevi));
                        builder.CloseElement();
                        if (IsEditMode)
                        {
                            AddCreateVardiaButton(builder, 265, SelectedEvdomada.Paraskevi);
                        }
                        builder.CloseElement();

                        // The Saturday and Sunday headers depend on the same flags as the matching
                        // body cells below, so header and body column counts stay equal.
                        if (ShowSaturday)
                        {
                            builder.OpenElement(272, "th");
                            // Saturday and Sunday headers get their own text colours to set them
                            // apart from the weekdays.
                            builder.AddAttribute(273, "style", "color: cornflowerblue; position:relative;");
                            builder.AddMarkupContent(274, "\r\n                                                Σάββατο <br> ");
                            builder.AddContent(275, DateHelper.ToDateString(SelectedEvdomada.Savvato));
                            if (IsEditMode)
                            {
                                AddCreateVardiaButton(builder, 276, SelectedEvdomada.Savvato);
                            }
                            builder.CloseElement();
                        }
                        if (ShowSunday)
                        {
                            builder.OpenElement(283, "th");
                            builder.AddAttribute(284, "style", "color: firebrick; position: relative;");
                            builder.AddMarkupContent(285, "\r\n                                                Κυριακή <br> ");
                            builder.AddContent(286, DateHelper.ToDateString(SelectedEvdomada.Kyriaki));
                            if (IsEditMode)
                            {
                                AddCreateVardiaButton(builder, 287, SelectedEvdomada.Kyriaki);
                            }
                            builder.CloseElement();
                        }

                        // The last header heads the employee column, with the same width limits as
                        // the body cell beneath it.
                        builder.OpenElement(294, "th");
                        builder.AddAttribute(295, "style", "min-width: 100px;max-width:300px");
                        builder.OpenElement(296, "div");
                        builder.AddAttribute(297, "class", "d-flex align-items-center justify-content-between");
                        builder.OpenElement(298, "div");
                        builder.AddAttribute(299, "class", "mr-1");
                        // The select-all box is two-way bound through Value, ValueChanged and
                        // ValueExpression, like @bind-Value.
                        Expression<Func<bool>> selectAllExpression = () => IsSelectAllEnabled;
                        // The select-all state lives on this component and goes down to the
                        // employee list as IsSelectAllEnabled.
                        builder.OpenComponent<TelerikCheckBox<bool>>(300);
                        builder.AddAttribute(301, "Class", "mr-1");
                        // Select-all is off while single selection is on.
                        builder.AddAttribute(302, "Enabled", !IsMoniTopothetisiEnabled);
                        builder.AddAttribute(303, "Value", IsSelectAllEnabled);
                        builder.AddAttribute(304, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => { IsSelectAllEnabled = value; }));
                        builder.AddAttribute(305, "ValueExpression", selectAllExpression);
                        builder.CloseComponent();
                        // The header reads Εργαζόμενοι, followed by the list's row count in
                        // brackets.
                        builder.AddMarkupContent(306, "\r\n                                                    Εργαζόμενοι (");
                        // The count reads the captured child component. It shows 0 until the child
                        // has rendered once and loaded its subset.
                        builder.AddContent(307, ErgazomenoiListComponent?.Subset?.Data?.Length ?? 0);
                        builder.AddMarkupContent(308, ")\r\n                                                ");
                        builder.CloseElement();
                        builder.AddMarkupContent(309, "\r\n                                                ");

                        builder.OpenElement(310, "div");
                        builder.AddAttribute(311, "class", "d-flex flex-column");
                        builder.OpenElement(312, "div");
                        builder.AddAttribute(313, "class", "form-group mb-0 d-flex justify-content-end");
                        builder.AddMarkupContent(314, "<label class=\"mr-1\">Μονή επιλογή</label>\r\n                                                        ");
                        // Single selection is bound two ways in the same manner. Turning it on
                        // disables select-all above but leaves IsSelectAllEnabled at its current
                        // value.
                        Expression<Func<bool>> moniTopothetisiExpression = () => IsMoniTopothetisiEnabled;
                        builder.OpenComponent<TelerikCheckBox<bool>>(315);
                        builder.AddAttribute(316, "Value", IsMoniTopothetisiEnabled);
                        builder.AddAttribute(317, "ValueChanged", EventCallback.Factory.Create<bool>(this, value => { IsMoniTopothetisiEnabled = value; }));
                        builder.AddAttribute(318, "ValueExpression", moniTopothetisiExpression);
                        builder.CloseComponent();
                        builder.CloseElement();
                        builder.AddMarkupContent(319, "\r\n                                                    ");
                        builder.OpenElement(320, "div");
                        builder.AddAttribute(321, "class", "form-group mb-0 d-flex justify-content-end");
                        builder.AddMarkupContent(322, "<label class=\"mr-1\">Απόκρυψη σωστών</label>\r\n                                                        ");
                        // Hiding correctly placed employees has no ValueExpression. It goes
                        // through OnApokrypsiTopothetimenonEnabled instead of setting the field
                        // directly.
                        builder.OpenComponent<TelerikCheckBox<bool>>(323);
                        builder.AddAttribute(324, "Value", IsApokrypsiTopothetimenonEnabled);
                        builder.AddAttribute(325, "ValueChanged", EventCallback.Factory.Create<bool>(this, val => { OnApokrypsiTopothetimenonEnabled(val); }));
                        builder.CloseComponent();
                        builder.CloseElement();
                        builder.CloseElement();

                        // These four closes end, in order, the flex wrapper, the employees header
                        // cell, the header row and the thead.
                        builder.CloseElement();
                        builder.CloseElement();
                        builder.CloseElement();
                        builder.CloseElement();
                    }

                    // The body is emitted whenever the table is, even without a week, so the
                    // spacer row and the employee cell are always present.
                    builder.OpenElement(326, "tbody");
                    builder.OpenElement(327, "tr");
                    // This spacer row has one near-zero-height cell that spans the day columns.
                    // The employees cell next to it uses rowspan 6 so the list runs down beside
                    // the shift rows.
                    builder.OpenElement(328, "td");
                    builder.AddAttribute(329, "colspan", ColumnSpan);
                    builder.AddAttribute(330, "style", "height: 0.1px;");
                    builder.CloseElement();
                    builder.AddMarkupContent(331, "\r\n                                    ");
                    builder.OpenElement(332, "td");
                    builder.AddAttribute(333, "rowspan", 6);
                    builder.AddAttribute(334, "class", "weekday-cell-met");
                    builder.AddAttribute(335, "style", "min-width: 100px;max-width:300px; vertical-align: top !important");
                    // The employee list renders only after the state service has built the weekly
                    // hours dictionary it shows.
                    if (_vardiologioStateService.ErgazomenoiOresEvdomadasDictionary != null)
                    {
                        // The weekly hours dictionary goes down as it is, so the list can show
                        // each employee's hours for the week.
                        builder.OpenComponent<ErgazomenoiListForVardiologio>(336);
                        builder.AddAttribute(337, "SubsetRequest", ErgazomenoiSubsetRequest);
                        builder.AddAttribute(338, "ErgazomenoiOresEvdomadasDictionary", _vardiologioStateService.ErgazomenoiOresEvdomadasDictionary);
                        // The three checkbox flags are passed down on every render, so toggling
                        // any of them reaches the list with no separate reload here.
                        builder.AddAttribute(339, "IsMoniTopothetisiEnabled", IsMoniTopothetisiEnabled);
                        builder.AddAttribute(340, "IsSelectAllEnabled", IsSelectAllEnabled);
                        builder.AddAttribute(341, "IsApokrypsiTopothetimenonEnabled", IsApokrypsiTopothetimenonEnabled);
                        builder.AddAttribute(342, "Orario", SelectedOrario);
                        // Apo and Eos give the list the date range of the selected week.
                        builder.AddAttribute(343, "Apo", SelectedEvdomada.GetApo());
                        builder.AddAttribute(344, "Eos", SelectedEvdomada.GetEos());
                        // Selection changes in the list come back through
                        // OnSelectedErgazomenoiChanged. The selected employees then reach every
                        // shift cell and the list-assignment form.
                        builder.AddAttribute(345, "SelectedErgazomenoiChanged", EventCallback.Factory.Create<List<ErgazomenosForVardiesDto>>(this, ergazomenoi => { OnSelectedErgazomenoiChanged(ergazomenoi); }));
                        // When the list finishes loading, it passes its SubsetRequest to
                        // OnLoadErgazomenoiSubsetCompleted.
                        builder.AddAttribute(346, "OnLoadCompleted", EventCallback.Factory.Create<SubsetRequest>(this, OnLoadErgazomenoiSubsetCompleted));
                        // The reference is stored when the component is created, so it can be read
                        // on later renders.
                        builder.AddComponentReferenceCapture(347, component => ErgazomenoiListComponent = (ErgazomenoiListForVardiologio)component);
                        builder.CloseComponent();
                    }
                    // These close the employee cell and the first body row.
                    builder.CloseElement();
                    builder.CloseElement();

                    // Shift cells need the per-day hours dictionary and a selected week. Without
                    // them the body holds only the spacer row and the employee list.
                    if (VisibleKeliVardiasVms != null && _vardiologioStateService.ErgazomenoiOresAnaImeraDictionary != null && SelectedEvdomada != null)
                    {
                        // All day cells sit in this one row, and each cell stacks its own shift
                        // containers.
                        builder.OpenElement(348, "tr");
                        // Monday matches by date rather than by weekday. Every cell that starts
                        // before Tuesday's date lands in the Monday column.
                        AddKeliVardiasCell(builder, 349, SelectedEvdomada.Deftera, x => x.Dto.Apo < SelectedEvdomada.Triti);
                        builder.AddMarkupContent(360, "\r\n                                        ");
                        // Each call takes one region number, counting up by 12 from 349. The days
                        // after Monday match on the cell's DayOfWeek, not on its date.
                        AddKeliVardiasCell(builder, 361, SelectedEvdomada.Triti, x => x.DayOfWeek == DayOfWeek.Tuesday);
                        builder.AddMarkupContent(372, "\r\n                                        ");
                        AddKeliVardiasCell(builder, 373, SelectedEvdomada.Tetarti, x => x.DayOfWeek == DayOfWeek.Wednesday);
                        builder.AddMarkupContent(384, "\r\n                                        ");
                        AddKeliVardiasCell(builder, 385, SelectedEvdomada.Pempti, x => x.DayOfWeek == DayOfWeek.Thursday);
                        builder.AddMarkupContent(396, "\r\n                                        ");
                        AddKeliVardiasCell(builder, 397, SelectedEvdomada.Paraskevi, x => x.DayOfWeek == DayOfWeek.Friday);
                        if (ShowSaturday)
                        {
                            // A shift cell on Saturday or Sunday has no column while that day's
                            // flag is off, so it is not shown.
                            AddKeliVardiasCell(builder, 408, SelectedEvdomada.Savvato, x => x.DayOfWeek == DayOfWeek.Saturday);
                        }
                        if (ShowSunday)
                        {
                            AddKeliVardiasCell(builder, 419, SelectedEvdomada.Kyriaki, x => x.DayOfWeek == DayOfWeek.Sunday);
                        }
                        builder.CloseElement();
                    }
                    // Closes the tbody and then the table.
                    builder.CloseElement();
                    builder.CloseElement();
                }
                else
                {
                    // This warning replaces the table whenever no Orario is chosen or the state
                    // service is missing.
                    builder.AddMarkupContent(430, "<div class=\"alert alert-warning d-flex align-items-center my-3\" role=\"alert\"><i class=\"fas fa-exclamation-circle fa-2x mr-1\"></i>\r\n                            <span>Πρέπει να επιλέξετε Ωράριο</span></div>");
                }
                // These three close the scroll wrapper, the card body and the card. The next close
                // ends the section.
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();

            // The add-shift modal renders only while a date is set, so reading .Value below cannot
            // throw. Closing the modal clears the date and removes it from the tree.
            if (SelectedVardiaCreationDate.HasValue)
            {
                builder.OpenComponent<Modal>(431);
                builder.AddAttribute(432, "WindowSize", "lg");
                // IsOpen follows IsCreatingVardia, while the date decides whether the modal exists
                // at all, so both must be set for it to show.
                builder.AddAttribute(433, "IsOpen", IsCreatingVardia);
                // The title date uses a fixed day, month and four-digit year format separated by
                // slashes.
                builder.AddAttribute(434, "Title", "Προσθήκη Βάρδιας για τις " + SelectedVardiaCreationDate?.ToString("dd/MM/yyyy"));
                builder.AddAttribute(435, "ModalClosed", EventCallback.Factory.Create<bool>(this, () =>
                {
                    IsCreatingVardia = false;
                    SelectedVardiaCreationDate = null;
                }));
                builder.AddAttribute(436, "ChildContent", (RenderFragment)(modalBuilder =>
                {
                    modalBuilder.OpenComponent<AddVardiaForm>(437);
                    // The form gets the chosen day and the Orario id. The id is null when no
                    // Orario is chosen.
                    modalBuilder.AddAttribute(438, "HmeraVardias", SelectedVardiaCreationDate.Value);
                    modalBuilder.AddAttribute(439, "OrarioId", SelectedOrario?.Id);
                    // A created shift comes back to OnVardiaCreated as a KeliVardiasDto.
                    modalBuilder.AddAttribute(440, "VardiaCreated", EventCallback.Factory.Create<KeliVardiasDto>(this, kv => { OnVardiaCreated(kv); }));
                    modalBuilder.CloseComponent();
                }));
                builder.CloseComponent();
            }

            // Unlike the add-shift and list modals, the errors and warnings modals are always in
            // the tree, and IsOpen alone shows or hides them.
            builder.OpenComponent<Modal>(441);
            builder.AddAttribute(442, "WindowSize", "lg");
            builder.AddAttribute(443, "IsOpen", IsModalErrorsOpen);
            builder.AddAttribute(444, "Title", "Προβολή Σφαλμάτων Εβδομάδας");
            builder.AddAttribute(445, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => { IsModalErrorsOpen = false; }));
            builder.AddAttribute(446, "ChildContent", (RenderFragment)(modalBuilder =>
            {
                modalBuilder.OpenElement(447, "div");
                modalBuilder.AddAttribute(448, "class", "card my-0");
                modalBuilder.OpenElement(449, "div");
                modalBuilder.AddAttribute(450, "class", "card-body");
                // The data table is typed to ErgazomenosMeImeraError, the row type its column
                // templates cast to.
                modalBuilder.OpenComponent<EgDataTable<ErgazomenosMeImeraError>>(451);
                modalBuilder.AddAttribute(452, "Class", "table-rows-sm");
                // Rows page locally, 25 per page, from the Errors collection held here rather than
                // through a back-end call.
                modalBuilder.AddAttribute(453, "Pageable", true);
                modalBuilder.AddAttribute(454, "SelectedPageSize", 25);
                modalBuilder.AddAttribute(455, "GetDataFromBackend", false);
                modalBuilder.AddAttribute(456, "ExcelExportEnabled", true);
                // The tick count in the file name is taken again on every render, so each export
                // gets a new name.
                modalBuilder.AddAttribute(457, "ExcelExportFileName", $"vardiologioErrors_{DateTime.Now.Ticks}");
                modalBuilder.AddAttribute(458, "GridObservableData", Errors);
                modalBuilder.AddAttribute(459, "GridColumnsFragment", (RenderFragment)(columnsBuilder =>
                {
                    columnsBuilder.OpenComponent<GridColumn>(460);
                    columnsBuilder.AddAttribute(461, "Title", "Εργαζόμενος");
                    // Field names the ErgazomenosMeImeraError property behind each column, so the
                    // string must match that property's name.
                    columnsBuilder.AddAttribute(462, "Field", "ErgazomenosDescription");
                    columnsBuilder.AddAttribute(463, "Template", (RenderFragment<object>)(context => cellBuilder =>
                    {
                        // Grid templates get the row as object. The cast assumes every row in
                        // Errors is an ErgazomenosMeImeraError.
                        var error = context as ErgazomenosMeImeraError;
                        cellBuilder.OpenComponent<ErgazomenosNavigation>(464);
                        // The employee cell renders a navigation component for the employee's id,
                        // with the description as its text.
                        cellBuilder.AddAttribute(465, "ErgazomenosId", error.ErgazomenosId);
                        cellBuilder.AddAttribute(466, "Text", error.ErgazomenosDescription);
                        cellBuilder.CloseComponent();
                    }));
                    columnsBuilder.CloseComponent();
                    columnsBuilder.AddMarkupContent(467, "\r\n                    ");
                    columnsBuilder.OpenComponent<GridColumn>(468);
                    columnsBuilder.AddAttribute(469, "Title", "Ημέρα");
                    columnsBuilder.AddAttribute(470, "Field", "Imera");
                    columnsBuilder.AddAttribute(471, "Template", (RenderFragment<object>)(context => cellBuilder =>
                    {
                        var error = context as ErgazomenosMeImeraError;
                        // Imera prints in the D standard format, the current culture's long date
                        // pattern. A null date prints nothing.
                        cellBuilder.AddContent(472, error.Imera?.ToString("D"));
                    }));
                    columnsBuilder.CloseComponent();
                    columnsBuilder.AddMarkupContent(473, "\r\n                    ");
                    columnsBuilder.OpenComponent<GridColumn>(474);
                    columnsBuilder.AddAttribute(475, "Title", "Μήνυμα");
                    columnsBuilder.AddAttribute(476, "Field", "ErrorMessage");
                    columnsBuilder.CloseComponent();
                }));
                modalBuilder.CloseComponent();
                modalBuilder.CloseElement();
                modalBuilder.CloseElement();
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(477, "\r\n\r\n");

            // The warnings modal repeats the errors modal over Warnings, with its own open flag
            // and export file name.
            builder.OpenComponent<Modal>(478);
            builder.AddAttribute(479, "WindowSize", "lg");
            builder.AddAttribute(480, "IsOpen", IsModalWarningsOpen);
            builder.AddAttribute(481, "Title", "Προβολή Προειδοποιήσεων Εβδομάδας");
            builder.AddAttribute(482, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => { IsModalWarningsOpen = false; }));
            builder.AddAttribute(483, "ChildContent", (RenderFragment)(modalBuilder =>
            {
                modalBuilder.OpenElement(484, "div");
                modalBuilder.AddAttribute(485, "class", "card my-0");
                modalBuilder.OpenElement(486, "div");
                modalBuilder.AddAttribute(487, "class", "card-body");
                modalBuilder.OpenComponent<EgDataTable<ErgazomenosMeImeraError>>(488);
                modalBuilder.AddAttribute(489, "Class", "table-rows-sm");
                modalBuilder.AddAttribute(490, "Pageable", true);
                modalBuilder.AddAttribute(491, "SelectedPageSize", 25);
                modalBuilder.AddAttribute(492, "GetDataFromBackend", false);
                modalBuilder.AddAttribute(493, "ExcelExportEnabled", true);
                modalBuilder.AddAttribute(494, "ExcelExportFileName", $"vardiologioWarnings_{DateTime.Now.Ticks}");
                modalBuilder.AddAttribute(495, "GridObservableData", Warnings);
                modalBuilder.AddAttribute(496, "GridColumnsFragment", (RenderFragment)(columnsBuilder =>
                {
                    columnsBuilder.OpenComponent<GridColumn>(497);
                    columnsBuilder.AddAttribute(498, "Title", "Εργαζόμενος");
                    columnsBuilder.AddAttribute(499, "Field", "ErgazomenosDescription");
                    columnsBuilder.AddAttribute(500, "Template", (RenderFragment<object>)(context => cellBuilder =>
                    {
                        var warning = context as ErgazomenosMeImeraError;
                        cellBuilder.OpenComponent<ErgazomenosNavigation>(501);
                        cellBuilder.AddAttribute(502, "ErgazomenosId", warning.ErgazomenosId);
                        cellBuilder.AddAttribute(503, "Text", warning.ErgazomenosDescription);
                        cellBuilder.CloseComponent();
                    }));
                    columnsBuilder.CloseComponent();
                    columnsBuilder.AddMarkupContent(504, "\r\n                        ");
                    columnsBuilder.OpenComponent<GridColumn>(505);
                    columnsBuilder.AddAttribute(506, "Title", "Ημέρα");
                    columnsBuilder.AddAttribute(507, "Field", "Imera");
                    columnsBuilder.AddAttribute(508, "Template", (RenderFragment<object>)(context => cellBuilder =>
                    {
                        var warning = context as ErgazomenosMeImeraError;
                        cellBuilder.AddContent(509, warning.Imera?.ToString("D"));
                    }));
                    columnsBuilder.CloseComponent();
                    columnsBuilder.AddMarkupContent(510, "\r\n                         ");
                    columnsBuilder.OpenComponent<GridColumn>(511);
                    columnsBuilder.AddAttribute(512, "Title", "Μήνυμα'");
                    columnsBuilder.AddAttribute(513, "Field", "ErrorMessage");
                    columnsBuilder.CloseComponent();
                }));
                modalBuilder.CloseComponent();
                modalBuilder.CloseElement();
                modalBuilder.CloseElement();
            }));
            builder.CloseComponent();

            // The list modal is added only while open, so the form is recreated with fresh
            // parameters each time it opens.
            if (IsAnathesiApoListaMode)
            {
                // This modal uses a fixed 90% width instead of the lg size the other modals use.
                builder.OpenComponent<Modal>(514);
                builder.AddAttribute(515, "FixedWidth", "90%");
                // IsOpen is always true while this block renders, because the same flag decides
                // whether the modal is added at all. Closing the modal clears the flag and removes
                // the form.
                builder.AddAttribute(516, "IsOpen", IsAnathesiApoListaMode);
                builder.AddAttribute(517, "Title", "Ανάθεση Απο Λίστα");
                builder.AddAttribute(518, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => { IsAnathesiApoListaMode = false; }));
                builder.AddAttribute(519, "ChildContent", (RenderFragment)(modalBuilder =>
                {
                    modalBuilder.OpenElement(520, "div");
                    modalBuilder.AddAttribute(521, "class", "card my-0");
                    modalBuilder.OpenElement(522, "div");
                    modalBuilder.AddAttribute(523, "class", "card-body");
                    modalBuilder.OpenComponent<AnathesiApoListaForm>(524);
                    // The form shares this component's selection, Orario, week, blocked ids and
                    // state service. It receives all KeliVardiasVms, not only the visible ones.
                    modalBuilder.AddAttribute(525, "SelectedErgazomenoi", SelectedErgazomenoi);
                    modalBuilder.AddAttribute(526, "Orario", SelectedOrario);
                    modalBuilder.AddAttribute(527, "Evdomada", SelectedEvdomada);
                    modalBuilder.AddAttribute(528, "BlockedErgazomenosIds", OverallBlockedErgazomenosIds);
                    modalBuilder.AddAttribute(529, "KeliVardiasVms", KeliVardiasVms);
                    modalBuilder.AddAttribute(530, "VardiologioStateService", _vardiologioStateService);
                    // Per-day assignment changes arrive as AnathesiSeVardiaApoListaEventArgs. A
                    // change of the form's selected employee arrives as an id.
                    modalBuilder.AddAttribute(531, "OnVardiesErgazomenouImerasChanged", EventCallback.Factory.Create<AnathesiSeVardiaApoListaEventArgs>(this, OnVardiesErgazomenouGiaImeraChanged));
                    modalBuilder.AddAttribute(532, "OnSelectedErgazomenosChanged", EventCallback.Factory.Create<int>(this, OnSelectedErgazomenosChanged));
                    modalBuilder.CloseComponent();
                    modalBuilder.CloseElement();
                    modalBuilder.CloseElement();
                }));
                builder.CloseComponent();
            }

            // The instructions modal is always in the tree and shows while IsOdigiesMOdalOpen is
            // true, which the header's instructions button sets.
            builder.OpenComponent<Modal>(533);
            builder.AddAttribute(534, "WindowSize", "lg");
            builder.AddAttribute(535, "IsOpen", IsOdigiesMOdalOpen);
            builder.AddAttribute(536, "Title", "Οδηγίες Χρήσης Βαρδιολογίου");
            builder.AddAttribute(537, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => { IsOdigiesMOdalOpen = false; }));
            builder.AddAttribute(538, "ChildContent", (RenderFragment)(modalBuilder =>
            {
                // The instructions are one fixed markup block inserted as raw HTML, so no part of
                // it reacts to component state.
                modalBuilder.AddMarkupContent(539, "<div class=\"card my-0\"><div class=\"card-header\"><h5>\r\n"
                    + "Μέσω του Βαρδιολογίου μπορείτε να αναθέσετε συγκεκριμένες βάρδιες σε εργαζόμενους των οποίων το Ωράριο είναι <b>Μεταβαλλόμενο</b>.\r\n"
                    + "<br>\r\n"
                    + "Παρακάτω περιγράφεται η λειτουργία των <b>2 Τρόπων Ανάθεσης Βαρδιών</b>.\r\n"
                    + "<br></h5></div>\r\n"
                    + "<div class=\"card-body\"><ol type=\"A\"><li class=\"mb-2\"><b>Ανάθεση σε Προκαθορισμένη Βάρδια:</b>\r\n"
                    + "<p class=\"text-secondary\">\r\n"
                    + "Ο πιο συνήθης τρόπος ανάθεσης Βαρδιών, μέσω του οποίου αναθέτουμε εργαζομένους σε προκαθορισμένες βάρδιες, <b>οι οποίες έχουν Οριστεί επάνω στο επιλεγμένο Ωράριο</b>.\r\n"
                    + "</p>\r\n"
                    + "<ol><li>Επιλέγετε Ωράριο στο οποίο θέλετε να αναθέσετε εργαζόμενους σε βάρδιες.</li>\r\n"
                    + "<li>Στη στηλη \"Εργαζόμενοι\" θα εμφανιστούν όλοι οι εργαζόμενοι που έχουν το επιλεγμένο Ωράριο στις επιλεγμένες ημερομηνίες.</li>\r\n"
                    + "<li>\r\n"
                    + "Επιλέγετε εργαζομένους και σε κάθε κελί Βάρδιας-Ημέρας θα εμφανιστεί ο αριθμός των επιλεγμένων εργαζομένων που μπορούν να προστεθούν σε αυτη τη βάρδια της ημέρας.\r\n"
                    + "Πατώντας το, θα πραγματοποιηθεί η ανάθεση.\r\n"
                    + "</li></ol></li>\r\n"
                    + "<li><b>Δημιουργία Βάρδιας Εκτος Προκαθορισμένων:</b>\r\n"
                    + "<p class=\"text-secondary\">\r\n"
                    + "Επιλέγουμε αυτόν το τρόπο ανάθεσης Βαρδιών <b>κατ' εξαίρεση</b>, όταν οι προκαθορισμένες Βάρδιες που έχουν οριστεί επάνω στο Ωράριο\r\n"
                    + "δε μας καλύπτουν για κάποια ημέρα και παράλληλα θέλουμε να διατηρήσουμε τον εκάστοτε εργαζόμενο στο υπάρχον του Ωράριο.\r\n"
                    + "</p>\r\n"
                    + "<ol><li>Κλικάρουμε το κουμπί \"Ανάθεση σε Προκαθοριμένη Βάρδια\" για να αλλάξει ο τρόπος ανάθεσης σε \"Δημιουργία Βάρδιας Εκτος Προκαθορισμένων\".</li>\r\n"
                    + "<li>\r\n"
                    + "Τώρα δίπλα από κάθε ημέρα θα εμφανιστεί ενα κουμπί με το σύμβολο +, πατώντας το οποίο θα μας ανοίξει ένα παράθυρο όπου μπορούμε να ορίσουμε τις ώρες της νέας Βάρδιας\r\n"
                    + "που <b>θα χρησιμοποιηθεί κατ' εξαίρεση εκείνη την ημέρα</b>.\r\n"
                    + "</li>\r\n"
                    + "<li>\r\n"
                    + "Στο παράθυρο αυτό ορίζουμε το Από και το Έως της Βάρδιας αυτης. Εαν θέλουμε να δηλώσουμε μια Βάρδια που δεν έχει Ώρα Έναρξης και Λήξης,\r\n"
                    + "αλλα ξέρουμε μόνο ποιο είναι η επιθυμητη διάρκεια εργασίας (πχ. 6 Ώρες), κλικάρουμε το \"Ανάθεση σαν Σύνολο Χρόνου\" και θα μας δωθεί αυτή η επιλογή.\r\n"
                    + "</li>\r\n"
                    + "<li>\r\n"
                    + "Αφου δημιουγήσουμε τη Βάρδια, τα επόμενα βήματα είναι όπως στον τρόπο ανάθεσης Α.\r\n"
                    + "</li></ol></li></ol></div></div>");
            }));
            builder.CloseComponent();
            builder.AddMarkupContent(540, "\r\n\r\n");

            // Visible follows IsRevertChangesModalOpen, which only the Undo button in this tree
            // sets to true.
            builder.OpenComponent<ConfirmationDialog>(541);
            builder.AddAttribute(542, "Visible", IsRevertChangesModalOpen);
            // Only confirming runs RevertChanges. Cancelling just hides the dialog.
            builder.AddAttribute(543, "OnConfirm", EventCallback.Factory.Create(this, RevertChanges));
            builder.AddAttribute(544, "OnCancel", EventCallback.Factory.Create(this, () => { IsRevertChangesModalOpen = false; }));
            // The dialog uses the warning style, with Greek text asking the user to confirm losing
            // all unsaved changes.
            builder.AddAttribute(545, "NotificationType", NotificationType.Warn);
            builder.AddAttribute(546, "ConfirmText", "Πρόκειται να χάσετε όλες τις μη-αποθηκευμένες αλλαγές του Βραδιολογίου. Είστε σίγουροι;");
            builder.AddAttribute(547, "ConfirmTitle", "Αναιρεση αλλαγών Βραδιολογίου");
            builder.CloseComponent();
        }

        /// <summary>
        /// Adds the "+" button for one day header. A region gives it its own sequence numbers from
        /// 0, so the same code can be called for each day. Each call's lambda captures its own
        /// imera, so each button creates a shift for its own date.
        /// </summary>
        private void AddCreateVardiaButton(RenderTreeBuilder builder, int sequence, DateTime imera)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<EgButton>(0);
            builder.AddAttribute(1, "OnClickButton", EventCallback.Factory.Create(this, () => { CreateVardia(imera); }));
            // A small primary button with only a plus icon and no text.
            builder.AddAttribute(2, "ButtonClass", "btn-sm btn-primary mb-0");
            builder.AddAttribute(3, "ButtonText", "");
            builder.AddAttribute(4, "IconClass", "fas fa-plus");
            builder.AddAttribute(5, "IconMargin", "m-0");
            // Absolute positioning at top 0 and right 0 puts the button in the top-right corner of
            // its header cell.
            builder.AddAttribute(6, "CustomStyle", "position: absolute; top: 0; right: 0;");
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Renders one day column with a container for each visible shift cell the predicate
        /// matches. The region keeps sequence numbers 0 to 10 separate on each call. If nothing
        /// matches, the cell is still emitted empty so the columns stay aligned.
        /// </summary>
        private void AddKeliVardiasCell(RenderTreeBuilder builder, int sequence, DateTime imera, Func<KeliVardiasVm, bool> predicate)
        {
            builder.OpenRegion(sequence);
            // The cell has the same class and top alignment as the employees cell.
            builder.OpenElement(0, "td");
            builder.AddAttribute(1, "class", "weekday-cell-met");
            builder.AddAttribute(2, "style", "vertical-align: top !important");
            // A foreach variable is fresh on each pass since C# 5. Each add and remove callback
            // therefore binds to its own keliVm and not to the last one.
            foreach (var keliVm in VisibleKeliVardiasVms.Where(predicate))
            {
                // All containers in the loop share sequence 3 and carry no key, so on a re-render
                // they are matched by their order.
                builder.OpenComponent<KeliVardiasContainer>(3);
                builder.AddAttribute(4, "KeliVardiasVm", keliVm);
                // The hours and the blocked ids are computed for this day once per shift cell on
                // every render.
                builder.AddAttribute(5, "OresImerasAnaErgazomenoDictionary", _vardiologioStateService.GetOresErgazomenonGiaImera(imera));
                // SelectedOrario is read without a null check, so this may only be called while an
                // Orario is chosen, which the table block ensures.
                builder.AddAttribute(6, "MaxOresErgasiasImerisios", SelectedOrario.MaxOresErgasiasImerisios);
                builder.AddAttribute(7, "BlockedErgazomenosIds", GetOverallBlockedErgazomenoiIdsImeras(imera));
                // Every container gets the same selected-employees list, so an employee selected
                // in the list is offered in every shift cell at once.
                builder.AddAttribute(8, "SelectedErgazomenoi", SelectedErgazomenoi);
                // Added and removed employees are reported together with their shift cell, so the
                // handlers know which cell changed.
                builder.AddAttribute(9, "OnAddErgazomenoi", EventCallback.Factory.Create<List<ErgazomenosForVardiesDto>>(this, addedVals => { OnErgazomenoiAdded(keliVm, addedVals); }));
                builder.AddAttribute(10, "OnRemoveErgazomenos", EventCallback.Factory.Create<ErgazomenosForVardiesDto>(this, removedVal => { OnErgazomenosRemoved(keliVm, removedVal); }));
                builder.CloseComponent();
            }
            builder.CloseElement();
            builder.CloseRegion();
        }
    }
}

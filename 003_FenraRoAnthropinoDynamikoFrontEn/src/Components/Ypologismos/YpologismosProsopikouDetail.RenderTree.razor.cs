/*
 * Builds the whole view of the Ypologismos detail component by hand with RenderTreeBuilder calls
 * instead of Razor markup. BuildRenderTree draws a loader, a status-coloured header card with the
 * action buttons, a second card whose tab strip RenderTabs fills, and a delete confirmation
 * dialog. RenderTabs hands the parameters tab to RenderParametroiYpologismou, which builds its
 * repeated inputs through AddDatePickerColumn, AddMultiSelect and AddAnenergoiCheckBox. All of
 * these read the shared Model, IsYpologismeno and the component's Selected* properties, and write
 * user edits back through EventCallbacks whose receiver is this component, so Blazor re-renders it
 * after each callback. Model.Katastasi decides which buttons, tabs and progress display appear,
 * and once IsYpologismeno is true every parameter input renders disabled.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.SignalR.Client;
using Microsoft.Extensions.Logging;
using Microsoft.JSInterop;
using Sotsera.Blazor.Toaster.Core.Models;
using System.Net.Http.Json;
using Task = System.Threading.Tasks.Task;
using FenraRo.AnthropinoDynamiko.Abstractions;
using Microsoft.AspNetCore.Authorization;
using Telerik.Blazor.Components;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.Controls;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System.Globalization;
using System.Linq.Expressions;
using Telerik.Blazor;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ypologismos;

public partial class YpologismosProsopikouDetail : ComponentBase, IAsyncDisposable
{
    /// <summary>
    /// Emits, in fixed order, the loader, the header and action card, the tab card and the
    /// confirmation dialog. Every sequence number is a literal constant so the diff can match
    /// frames between renders. The numbers only need to stay stable and distinct within one
    /// builder, so gaps such as the jump from 18 to 188 are harmless.
    /// </summary>
    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // IsLoading is true only while Model is null, so the loader goes away on the first render
        // after Model is assigned.
        builder.OpenComponent<EgLoader>(0);
        builder.AddAttribute(1, "IsLoading", Model == null);
        builder.CloseComponent();

        builder.OpenElement(3, "section");
        builder.OpenElement(4, "div");
        builder.AddAttribute(5, "class", "card");

        builder.OpenElement(6, "div");
        // The background class suffix comes from KatastasiYpologismouToColor. While loading,
        // Model?.Katastasi passes null, so that method must accept a missing status.
        builder.AddAttribute(7, "class", "card-header text-light py-1 d-flex align-items-center justify-content-between bg-" + KatastasiYpologismouToColor(Model?.Katastasi));
        builder.OpenElement(8, "div");
        builder.AddAttribute(9, "class", "d-flex align-items-center");
        builder.OpenElement(10, "a");
        builder.AddAttribute(11, "class", "btn btn-outline-light btn-sm mr-1 mb-0");
        builder.AddAttribute(12, "href", "/YpologismosProsopikouList");
        builder.AddMarkupContent(13, "<i class=\"fas fa-long-arrow-alt-left fa-2x px-2\"></i>");
        builder.CloseElement();
        builder.OpenElement(15, "h4");
        builder.AddAttribute(16, "class", "card-title py-1 my-auto mr-auto");
        builder.AddMarkupContent(17, "<i class=\"fas fa-file-alt\"></i> Υπολογισμός: ");
        // While Model is null, AddContent receives null and renders nothing, so the title shows
        // only its fixed label and icon.
        builder.AddContent(18, Model == null ? null : EnumHelper.GetDescription(Model.Katastasi));
        builder.CloseElement();
        builder.CloseElement();
        builder.CloseElement();

        // The card body and footer read Model members directly, so they are built only after Model
        // exists. The outer section and card elements opened above are closed after this block in
        // both cases.
        if (Model != null)
        {
            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "card-body");
            builder.OpenComponent<TelerikTabStrip>(21);
            // RenderInfoTabs supplies this first strip's tabs. No ActiveTabIndex binding is passed
            // here, so the selected tab of this strip is held only inside the TelerikTabStrip.
            builder.AddAttribute(22, "ChildContent", new RenderFragment(RenderInfoTabs));
            builder.CloseComponent();
            // Both conditions are required. Error text left on a record whose status is not Sfalma
            // stays hidden, and a Sfalma status with blank or whitespace-only text shows no error
            // block.
            if (!string.IsNullOrWhiteSpace(Model.Sfalmata) && Model.Katastasi == KatastasiYpologismou.Sfalma)
            {
                builder.OpenElement(188, "div");
                builder.AddAttribute(189, "class", "d-flex flex-column w-100");
                builder.AddMarkupContent(190, "<span><i class=\"fas fa-exclamation-circle text-warning fa-2x\"></i> ΣΦΑΛΜΑΤΑ:</span>");
                builder.OpenElement(191, "span");
                builder.AddContent(192, Model.Sfalmata);
                builder.CloseElement();
                builder.CloseElement();
            }
            builder.CloseElement();

            builder.OpenElement(194, "div");
            builder.AddAttribute(195, "class", "card-footer mt-1");
            builder.OpenElement(196, "div");
            builder.AddAttribute(197, "class", "d-flex flex-wrap align-items-center justify-content-center");
            // The footer splits on IsYpologismeno. Before calculation it offers save and start.
            // After calculation it offers recalculate and, when allowed, delete.
            if (!IsYpologismeno)
            {
                builder.OpenElement(198, "button");
                builder.AddAttribute(199, "class", "btn btn-primary mb-0 mr-2");
                builder.AddAttribute(200, "type", "button");
                // Save is disabled while the status is SeYpologismo, so parameters cannot be saved
                // over a calculation that is still running.
                builder.AddAttribute(201, "disabled", Model.Katastasi == KatastasiYpologismou.SeYpologismo);
                builder.AddAttribute(202, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnSaveClicked));
                builder.AddMarkupContent(203, "<i class=\"fas fa-save\"></i> ΑΠΟΘΗΚΕΥΣΗ");
                builder.CloseElement();
                // Starting a calculation needs a stored record. A new record with Id 0 gets only
                // the save button until OnSaveClicked gives it an Id.
                if (Model.Id > 0)
                {
                    builder.OpenElement(204, "button");
                    builder.AddAttribute(205, "class", "btn btn-primary mb-0");
                    builder.AddAttribute(206, "type", "button");
                    builder.AddAttribute(207, "disabled", Model.Katastasi == KatastasiYpologismou.SeYpologismo);
                    builder.AddAttribute(208, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnYpologismosClicked));
                    builder.AddMarkupContent(209, "<i class=\"fas fa-calculator\"></i> ΕΝΑΡΞΗ ΥΠΟΛΟΓΙΣΜΟΥ");
                    builder.CloseElement();
                }
            }
            else
            {
                builder.OpenElement(210, "button");
                builder.AddAttribute(211, "class", "btn btn-primary mb-0");
                builder.AddAttribute(212, "type", "button");
                // The recalculate button reuses OnYpologismosClicked. Unlike the start button, it
                // carries no disabled attribute.
                builder.AddAttribute(213, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnYpologismosClicked));
                builder.AddMarkupContent(214, "<i class=\"fas fa-sync-alt\"></i> ΕΠΑΝΑΥΠΟΛΟΓΙΣΜΟΣ");
                builder.CloseElement();
                // Delete is offered only for a stored record whose status is not Oristikopoiimeno.
                if (Model.Id > 0 && Model.Katastasi != KatastasiYpologismou.Oristikopoiimeno)
                {
                    builder.OpenElement(215, "button");
                    builder.AddAttribute(216, "class", "btn btn-danger mb-0 ml-1");
                    // Clicking does not delete anything. It stores YpologismosProsopikouId in
                    // IdToDelete, which makes the ConfirmationDialog at the end of this method
                    // visible on the re-render that follows the callback.
                    builder.AddAttribute(217, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, (MouseEventArgs e) => IdToDelete = YpologismosProsopikouId));
                    builder.AddMarkupContent(218, "<i class=\"fas fa-trash-alt\"></i> ΔΙΑΓΡΑΦΗ");
                    builder.CloseElement();
                }
            }
            // This button sits outside the IsYpologismeno branch. It needs a stored record, status
            // Oloklirothike and at least one employee. For example, with
            // ErgazomenoiYpologismouTotalCount 0 it stays hidden.
            if (Model.Id > 0 && Model.Katastasi == KatastasiYpologismou.Oloklirothike && Model.ErgazomenoiYpologismouTotalCount > 0)
            {
                builder.OpenElement(219, "button");
                builder.AddAttribute(220, "class", "btn btn-warning mb-0 ml-1");
                builder.AddAttribute(221, "type", "button");
                // The parameterless async lambda drops the mouse arguments. The EventCallback
                // awaits the returned task, so the component re-renders after
                // OnAnairesiErgazomenonClicked finishes.
                builder.AddAttribute(222, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await OnAnairesiErgazomenonClicked()));
                builder.AddMarkupContent(223, "<i class=\"fas fa-undo-alt\"></i> ΑΝΑΙΡΕΣΗ ΕΡΓΑΖΟΜΕΝΩΝ");
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();

        // This is a lifted comparison. With Model null, null != 0 is true, so an empty card shell
        // renders while loading. With a new record whose Id is 0, the whole section is omitted.
        // With Id 42, it renders.
        if (Model?.Id != 0)
        {
            builder.OpenElement(224, "section");
            builder.OpenElement(225, "div");
            builder.AddAttribute(226, "class", "card");
            builder.OpenElement(227, "div");
            builder.AddAttribute(228, "class", "card-body");
            // The strip also waits for IsFiltersInitialized. RenderTabs and
            // RenderParametroiYpologismou dereference Model without null checks, so this guard is
            // their precondition.
            if (Model != null && IsFiltersInitialized)
            {
                builder.OpenComponent<TelerikTabStrip>(229);
                // ActiveTab is pushed in and written back on every change. The selected tab
                // therefore survives re-renders and can be switched by setting ActiveTab in code.
                builder.AddAttribute(230, "ActiveTabIndex", ActiveTab);
                builder.AddAttribute(231, "ActiveTabIndexChanged", EventCallback.Factory.Create<int>(this, value => ActiveTab = value));
                builder.AddAttribute(232, "ChildContent", (RenderFragment)RenderTabs);
                // TabStrip is assigned only after the strip has rendered at least once. It is not
                // assigned while the guard above keeps the strip out of the tree.
                builder.AddComponentReferenceCapture(768, value => TabStrip = (TelerikTabStrip)value);
                builder.CloseComponent();
            }
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        // The dialog is always in the tree, and IdToDelete.HasValue controls whether it shows.
        // Confirm runs DeleteYpologismoProsopikou. Cancel resets IdToDelete to null, which hides
        // the dialog again.
        builder.OpenComponent<ConfirmationDialog>(769);
        builder.AddAttribute(770, "OnConfirm", EventCallback.Factory.Create(this, DeleteYpologismoProsopikou));
        builder.AddAttribute(771, "Visible", IdToDelete.HasValue);
        builder.AddAttribute(772, "OnCancel", EventCallback.Factory.Create(this, (object _) => IdToDelete = null));
        builder.AddAttribute(773, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε τον Υπολογισμό;");
        builder.AddAttribute(774, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
        builder.CloseComponent();
    }

    /// <summary>
    /// Builds the tabs of the second strip and requires a non-null Model. The parameters, employees
    /// and excluded-employees tabs are always added. LogosYpologismou decides the rest: Klimakia
    /// adds only the Klimakia decisions tab, Proakteoi only the Vathmoi decisions tab, Allos both,
    /// and any other value neither.
    /// </summary>
    private void RenderTabs(RenderTreeBuilder tabs)
    {
        tabs.OpenComponent<TabStripTab>(233);
        tabs.AddAttribute(234, "Title", "Παράμετροι Υπολογισμού");
        // The parameters tab is locked while the status is SeYpologismo, so the filters cannot be
        // opened during a running calculation.
        tabs.AddAttribute(235, "Disabled", Model.Katastasi == KatastasiYpologismou.SeYpologismo);
        tabs.AddAttribute(236, "ChildContent", (RenderFragment)RenderParametroiYpologismou);
        tabs.CloseComponent();

        tabs.OpenComponent<TabStripTab>(681);
        // The result tabs stay disabled until IsYpologismeno is true, because before a calculation
        // there is nothing to list.
        tabs.AddAttribute(682, "Disabled", !IsYpologismeno);
        tabs.AddAttribute(683, "HeaderTemplate", (RenderFragment)(header =>
        {
            header.OpenElement(684, "div");
            header.AddAttribute(685, "class", "pr-1");
            header.AddMarkupContent(686, "Σχετικοί Εργαζόμενοι\r\n");
            // The count badge appears only for a positive count. For example, 0 shows the plain
            // title and 12 shows a green badge with 12.
            if (Model.ErgazomenoiYpologismouTotalCount > 0)
            {
                header.OpenElement(687, "sup");
                header.AddAttribute(688, "class", "items-count-circle bg-success");
                header.OpenElement(689, "b");
                header.AddContent(690, Model.ErgazomenoiYpologismouTotalCount.ToString());
                header.CloseElement();
                header.CloseElement();
            }
            header.CloseElement();
        }));
        tabs.AddAttribute(691, "Content", (RenderFragment)(content =>
        {
            // While the calculation runs, the employee list is replaced by progress information.
            // If YpologismosProgress is still null, only the empty centred container renders.
            if (Model.Katastasi == KatastasiYpologismou.SeYpologismo)
            {
                content.OpenElement(692, "div");
                content.AddAttribute(693, "class", "d-flex flex-column align-items-center justify-content-center");
                if (YpologismosProgress != null)
                {
                    content.OpenElement(694, "div");
                    content.AddAttribute(695, "class", "m-2");
                    content.OpenComponent<TaldevelProgressBar>(696);
                    content.AddAttribute(697, "Value", ProgressBarValue);
                    // HasFinished and HasError come straight from the progress object. The bar
                    // value comes from the ProgressBarValue property.
                    content.AddAttribute(698, "HasFinished", YpologismosProgress.YpologismosCompleted);
                    content.AddAttribute(699, "HasError", YpologismosProgress.HasStoppingError);
                    content.AddAttribute(700, "HeaderTemplate", (RenderFragment)(progressHeader =>
                        progressHeader.AddMarkupContent(701, "Συσχέτιση Ειδικοτήτων")));
                    content.AddAttribute(702, "InfoTemplate", (RenderFragment)(info =>
                    {
                        info.OpenElement(703, "div");
                        info.AddMarkupContent(704, "Έχουν υπολογισθεί ");
                        info.OpenElement(705, "span");
                        info.AddAttribute(706, "style", "font-weight:bold");
                        info.AddContent(707, YpologismosProgress.YpologismenoiErgazomenoi);
                        info.CloseElement();
                        info.AddMarkupContent(708, " από ");
                        info.OpenElement(709, "span");
                        info.AddAttribute(710, "style", "font-weight:bold");
                        info.AddContent(711, YpologismosProgress.SynoloErgazomenon);
                        info.CloseElement();
                        // Elapsed time is shown only when either part is positive. For example, 0
                        // minutes 0 seconds hides the span, while 0 minutes 5 seconds shows both
                        // numbers.
                        if (YpologismosProgress.TrexonXronosLepta > 0 || YpologismosProgress.TrexonXronosDeuterolepta > 0)
                        {
                            info.OpenElement(712, "span");
                            info.AddAttribute(713, "class", "ml-2");
                            info.AddMarkupContent(714, "Χρόνος που λειτουργεί ο υπολογισμός: Λεπτά: ");
                            info.AddContent(715, YpologismosProgress.TrexonXronosLepta);
                            info.AddMarkupContent(716, " Δευτερόλεπτα: ");
                            info.AddContent(717, YpologismosProgress.TrexonXronosDeuterolepta);
                            info.CloseElement();
                        }
                        // Remaining time follows the same rule as elapsed time: it is hidden only
                        // when both minutes and seconds are zero or less.
                        if (YpologismosProgress.YpoloipomenosXronosLepta > 0 || YpologismosProgress.YpoloipomenosXronosDeuterolepta > 0)
                        {
                            info.OpenElement(718, "span");
                            info.AddAttribute(719, "class", "ml-2");
                            info.AddMarkupContent(720, "Χρόνος που απομένει: Λεπτά: ");
                            info.AddContent(721, YpologismosProgress.YpoloipomenosXronosLepta);
                            info.AddMarkupContent(722, " Δευτερόλεπτα: ");
                            info.AddContent(723, YpologismosProgress.YpoloipomenosXronosDeuterolepta);
                            info.CloseElement();
                        }
                        info.CloseElement();
                    }));
                    content.AddAttribute(724, "ErrorTemplate", (RenderFragment)(error =>
                        error.AddContent(725, YpologismosProgress.StoppingError)));
                    content.CloseComponent();
                    content.CloseElement();
                }
                content.CloseElement();
            }
            else
            {
                // When no calculation is running, the employee list gets the Model and
                // SubsetRequest. Creating decisions triggers a full InitializeComponent, while a
                // completed delete only calls ReloadYpologismosData.
                content.OpenComponent<YpologismosErgazomenoiList>(726);
                content.AddAttribute(727, "Model", Model);
                content.AddAttribute(728, "SubsetRequest", SubsetRequest);
                content.AddAttribute(729, "OnApofaseisCreated", EventCallback.Factory.Create(this, async () => await InitializeComponent()));
                content.AddAttribute(730, "ReloadErgazomenous", ReloadErgazomenous);
                content.AddAttribute(731, "OnDeleteCompleted", EventCallback.Factory.Create(this, async () => await ReloadYpologismosData()));
                // The YpologismosErgazomenoiList field is set from this branch only, so it is not
                // assigned while the progress view is shown instead.
                content.AddComponentReferenceCapture(732, value => this.YpologismosErgazomenoiList = (YpologismosErgazomenoiList)value);
                content.CloseComponent();
            }
        }));
        tabs.CloseComponent();

        // The excluded-employees tab is always present. When an exclusion is revoked, the data is
        // refreshed through ReloadYpologismosData.
        tabs.OpenComponent<TabStripTab>(734);
        tabs.AddAttribute(735, "Disabled", !IsYpologismeno);
        tabs.AddAttribute(736, "HeaderTemplate", (RenderFragment)(header =>
            header.AddMarkupContent(737, "<div class=\"pr-1\">Εξαιρούμενοι Εργαζόμενοι</div>")));
        tabs.AddAttribute(738, "Content", (RenderFragment)(content =>
        {
            content.OpenComponent<YpologismosProsopikouEksairoumenoiErgazomenoiList>(739);
            content.AddAttribute(740, "Model", Model);
            content.AddAttribute(741, "OnAnairesiEksairesisCompleted", EventCallback.Factory.Create(this, async () => await ReloadYpologismosData()));
            content.CloseComponent();
        }));
        tabs.CloseComponent();

        // Allos satisfies this condition and the Proakteoi one below, so it shows both decision
        // tabs.
        if (Model.LogosYpologismou == LogosYpologismouProsopikou.Klimakia || Model.LogosYpologismou == LogosYpologismouProsopikou.Allos)
        {
            tabs.OpenComponent<TabStripTab>(742);
            tabs.AddAttribute(743, "Disabled", !IsYpologismeno);
            tabs.AddAttribute(744, "HeaderTemplate", (RenderFragment)(header =>
            {
                header.OpenElement(745, "div");
                header.AddAttribute(746, "class", "pr-1");
                header.AddMarkupContent(747, "Αποφάσεις Κλιμακίων\r\n");
                // As with the employee tab, the badge is drawn only when the Klimakia decision
                // count is above zero.
                if (Model.ErgazomenoiYpologismouPouEcheiPartheiApofasiKlimakiouCount > 0)
                {
                    header.OpenElement(748, "sup");
                    header.AddAttribute(749, "class", "items-count-circle bg-success");
                    header.OpenElement(750, "b");
                    header.AddContent(751, Model.ErgazomenoiYpologismouPouEcheiPartheiApofasiKlimakiouCount.ToString());
                    header.CloseElement();
                    header.CloseElement();
                }
                header.CloseElement();
            }));
            tabs.AddAttribute(752, "Content", (RenderFragment)(content =>
            {
                content.OpenComponent<ApofaseisKlimakionList>(753);
                // The decisions list receives only Model.Id, not the Model itself.
                content.AddAttribute(754, "YpologismosProsopikouId", Model.Id);
                content.CloseComponent();
            }));
            tabs.CloseComponent();
        }

        // The Vathmoi decisions tab appears for Proakteoi or Allos.
        if (Model.LogosYpologismou == LogosYpologismouProsopikou.Proakteoi || Model.LogosYpologismou == LogosYpologismouProsopikou.Allos)
        {
            tabs.OpenComponent<TabStripTab>(755);
            tabs.AddAttribute(756, "Disabled", !IsYpologismeno);
            tabs.AddAttribute(757, "HeaderTemplate", (RenderFragment)(header =>
            {
                header.OpenElement(758, "div");
                header.AddAttribute(759, "class", "pr-1");
                header.AddMarkupContent(760, "Αποφάσεις Βαθμών\r\n");
                if (Model.ErgazomenoiYpologismouPouEcheiPartheiApofasiVathmouCount > 0)
                {
                    header.OpenElement(761, "sup");
                    header.AddAttribute(762, "class", "items-count-circle bg-success");
                    header.OpenElement(763, "b");
                    header.AddContent(764, Model.ErgazomenoiYpologismouPouEcheiPartheiApofasiVathmouCount.ToString());
                    header.CloseElement();
                    header.CloseElement();
                }
                header.CloseElement();
            }));
            tabs.AddAttribute(765, "Content", (RenderFragment)(content =>
            {
                content.OpenComponent<ApofaseisVathmonList>(766);
                content.AddAttribute(767, "YpologismosProsopikouId", Model.Id);
                content.CloseComponent();
            }));
            tabs.CloseComponent();
        }
    }

    /// <summary>
    /// Lays out the calculation filters in rows: date ranges, inclusion pickers, organisation and
    /// age filters, miscellaneous filters, then exclusion pickers. Date, age, switch and
    /// apospasmenoi values are written straight into Model. Multi-select and status choices go into
    /// Selected* properties and EksairesiEntagmenonFilter on the component. Every control is
    /// disabled once IsYpologismeno is true.
    /// </summary>
    private void RenderParametroiYpologismou(RenderTreeBuilder builder)
    {
        builder.OpenElement(237, "div");
        builder.AddAttribute(238, "class", "row");
        builder.OpenElement(239, "div");
        builder.AddAttribute(240, "class", "col-md-12 mb-2 mt-");

        builder.OpenElement(241, "div");
        builder.AddAttribute(242, "class", "form-group row");
        // Each date field is an Apo/Eos pair on Model. Every helper call opens its own region, so
        // the outer sequences 243, 253 and so on only need to be distinct, and the inner numbers 0
        // to 9 cannot collide.
        AddDatePickerColumn(builder, 243, "Από Ημ. Διορισμού", Model.ApoImerominiaDiorismou,
            value => Model.ApoImerominiaDiorismou = value, () => Model.ApoImerominiaDiorismou);
        AddDatePickerColumn(builder, 253, "Έως Ημ. Διορισμού", Model.EosImerominiaDiorismou,
            value => Model.EosImerominiaDiorismou = value, () => Model.EosImerominiaDiorismou);
        AddDatePickerColumn(builder, 263, "Ημ. Από Έναρξη Σύμβασης", Model.ApoEnarksiSymvasis,
            value => Model.ApoEnarksiSymvasis = value, () => Model.ApoEnarksiSymvasis);
        AddDatePickerColumn(builder, 273, "Ημ. Έως Έναρξη Σύμβασης", Model.EosEnarksiSymvasis,
            value => Model.EosEnarksiSymvasis = value, () => Model.EosEnarksiSymvasis);
        AddDatePickerColumn(builder, 283, "Ημ. Από Λήξης Σύμβασης", Model.ApoLiksiSymvasis,
            value => Model.ApoLiksiSymvasis = value, () => Model.ApoLiksiSymvasis);
        AddDatePickerColumn(builder, 293, "Ημ. Έως Λήξης Σύμβασης", Model.EosLiksiSymvasis,
            value => Model.EosLiksiSymvasis = value, () => Model.EosLiksiSymvasis);
        builder.CloseElement();

        builder.OpenElement(303, "div");
        builder.AddAttribute(304, "class", "form-group row");

        builder.OpenElement(305, "div");
        builder.AddAttribute(306, "class", "form-group col");
        builder.AddMarkupContent(307, "<label>Κατάσταση Εργαζομένων</label>");
        // The nullable int value type lets this combo hold no selection, unlike the non-nullable
        // apospasmenoi combo further down.
        builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(308);
        builder.AddAttribute(309, "Class", "w-100");
        builder.AddAttribute(310, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(311, "Filterable", true);
        builder.AddAttribute(312, "Placeholder", "Επιλογή...");
        builder.AddAttribute(313, "Data", Katastaseis);
        builder.AddAttribute(314, "ValueField", "Key");
        builder.AddAttribute(315, "TextField", "Value");
        builder.AddAttribute(316, "ClearButton", true);
        builder.AddAttribute(317, "Enabled", !IsYpologismeno);
        // The chosen status goes to SelectedKatastasiErgazomenou on the component, not to Model.
        builder.AddAttribute(318, "Value", SelectedKatastasiErgazomenou);
        builder.AddAttribute(319, "ValueChanged", EventCallback.Factory.Create<int?>(this, value => SelectedKatastasiErgazomenou = value));
        builder.AddAttribute(320, "ValueExpression", (Expression<Func<int?>>)(() => SelectedKatastasiErgazomenou));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(322, "div");
        builder.AddAttribute(323, "class", "form-group col");
        builder.AddMarkupContent(324, "<label>Είδος Απασχόλησης</label>");
        // EidosApascholisis also feeds the exclusion picker further down. The two keep separate
        // selection lists, so the same key can be chosen in both.
        AddMultiSelect(builder, 325, EidosApascholisis, "Key", "Value", SelectedEidiApascholisis,
            value => SelectedEidiApascholisis = value, () => SelectedEidiApascholisis);
        builder.CloseElement();

        builder.OpenElement(340, "div");
        builder.AddAttribute(341, "class", "form-group col");
        builder.AddMarkupContent(342, "<label>Είδος Εργαζομένου</label>");
        AddMultiSelect(builder, 343, EidosErgazomenou, "Key", "Value", SelectedEidiErgazomenou,
            value => SelectedEidiErgazomenou = value, () => SelectedEidiErgazomenou);
        builder.CloseElement();

        builder.OpenElement(358, "div");
        builder.AddAttribute(359, "class", "form-group col");
        builder.AddMarkupContent(360, "<label>Είδος Σύμβασης</label>");
        AddMultiSelect(builder, 361, EidiSymvasis, "Id", "Perigrafi", SelectedEidiSymvasis,
            value => SelectedEidiSymvasis = value, () => SelectedEidiSymvasis);
        builder.CloseElement();

        builder.OpenElement(376, "div");
        builder.AddAttribute(377, "class", "form-group col");
        builder.AddMarkupContent(378, "<label>Κατ. Εκπαιδευσης</label>");
        AddMultiSelect(builder, 379, KatigoriesEkpaidefsis, "Key", "Value", SelectedKatigoriesEkpaidefsis,
            value => SelectedKatigoriesEkpaidefsis = value, () => SelectedKatigoriesEkpaidefsis);
        builder.CloseElement();

        builder.OpenElement(394, "div");
        builder.AddAttribute(395, "class", "form-group col");
        builder.OpenElement(396, "label");
        builder.AddAttribute(397, "class", "d-flex align-items-center justify-content-between");
        builder.AddMarkupContent(398, "<span>Κλάδος</span>");
        builder.OpenElement(399, "span");
        builder.AddAttribute(400, "class", "d-flex align-items-center ml-1");
        builder.AddMarkupContent(401, "<small>Ανενεργοί</small>");
        // The checkbox stores its flag on Model and also calls OnEmfanisiAnenergonKladonChanged.
        // The picker below is bound to FilteredKladoi, so only this inclusion picker depends on
        // that flag.
        AddAnenergoiCheckBox(builder, 402, Model.IsEmfanisiAnenergonKladonEnabled,
            value => Model.IsEmfanisiAnenergonKladonEnabled = value, () => Model.IsEmfanisiAnenergonKladonEnabled,
            () => { OnEmfanisiAnenergonKladonChanged(); });
        builder.CloseElement();
        builder.CloseElement();
        AddMultiSelect(builder, 410, FilteredKladoi, "Id", "Perigrafi", SelectedKladoi,
            value => SelectedKladoi = value, () => SelectedKladoi);
        builder.CloseElement();

        builder.OpenElement(425, "div");
        builder.AddAttribute(426, "class", "form-group col");
        builder.OpenElement(427, "label");
        builder.AddAttribute(428, "class", "d-flex align-items-center justify-content-between");
        builder.AddMarkupContent(429, "<span>Ειδικότητα</span>");
        builder.OpenElement(430, "span");
        builder.AddAttribute(431, "class", "d-flex align-items-center ml-1");
        builder.AddMarkupContent(432, "<small>Ανενεργές</small>");
        // Works like the Kladoi checkbox: the flag lives on Model and
        // OnEmfanisiAnenergonEidikotitonChanged runs on change, while the picker below reads
        // FilteredEidikotites.
        AddAnenergoiCheckBox(builder, 433, Model.IsEmfanisiAnenergonEidikotitonEnabled,
            value => Model.IsEmfanisiAnenergonEidikotitonEnabled = value, () => Model.IsEmfanisiAnenergonEidikotitonEnabled,
            () => { OnEmfanisiAnenergonEidikotitonChanged(); });
        builder.CloseElement();
        builder.CloseElement();
        AddMultiSelect(builder, 441, FilteredEidikotites, "Id", "Perigrafi", SelectedEidikotites,
            value => SelectedEidikotites = value, () => SelectedEidikotites);
        builder.CloseElement();

        builder.CloseElement();

        builder.OpenElement(456, "div");
        builder.AddAttribute(457, "class", "form-group row");

        builder.OpenElement(458, "div");
        builder.AddAttribute(459, "class", "form-group col");
        builder.AddMarkupContent(460, "<label class=\"d-flex align-items-center justify-content-between\"><span>Βαθμός</span></label>");
        AddMultiSelect(builder, 461, Vathmoi, "Id", "Perigrafi", SelectedVathmoi,
            value => SelectedVathmoi = value, () => SelectedVathmoi,
            itemTemplate: vathmos => item => item.AddContent(0, $"{vathmos.Perigrafi} ({vathmos.PinakasVathmon})"));
        builder.CloseElement();

        builder.OpenElement(478, "div");
        builder.AddAttribute(479, "class", "form-group col-6");
        // Single-filter and whole-set changes go to separate handlers, and the current selection
        // comes from the OrganogrammaFilters property. The Theseis and Ergazomenoi parts are
        // hidden. The lock is passed as Disabled = IsYpologismeno rather than Enabled.
        builder.OpenComponent<OrganogrammaFilters>(480);
        builder.AddAttribute(481, "FilterChanged", EventCallback.Factory.Create<PropertyFilter>(this, OnOrganogrammaFilterChanged));
        builder.AddAttribute(482, "FiltersChanged", EventCallback.Factory.Create<PropertyFilter[]>(this, OnOrganogrammaFiltersChanged));
        builder.AddAttribute(483, "SelectedFilters", OrganogrammaFilters);
        builder.AddAttribute(484, "IsTheseisVisible", false);
        builder.AddAttribute(485, "IsErgazomenoiVisible", false);
        builder.AddAttribute(486, "Disabled", IsYpologismeno);
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(488, "div");
        builder.AddAttribute(489, "class", "form-group col");
        builder.AddMarkupContent(490, "<label>Από Ηλικία</label>");
        builder.OpenElement(491, "input");
        builder.AddAttribute(492, "type", "number");
        builder.AddAttribute(493, "class", "form-control w-100");
        builder.AddAttribute(494, "disabled", IsYpologismeno);
        // This is manual two-way binding. The value is formatted with the invariant culture, and
        // CreateBinder parses it back into int? with the same culture, so both sides agree
        // whatever the current culture is. The model updates on the change event, not on every
        // keystroke.
        builder.AddAttribute(495, "value", BindConverter.FormatValue(Model.ApoIlikia, CultureInfo.InvariantCulture));
        builder.AddAttribute(496, "onchange", EventCallback.Factory.CreateBinder(this, (int? value) => Model.ApoIlikia = value, Model.ApoIlikia, CultureInfo.InvariantCulture));
        // Declares that the change event updates the value attribute. The renderer then knows the
        // browser has changed it and can write the model value back when the two differ.
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.CloseElement();

        builder.OpenElement(498, "div");
        builder.AddAttribute(499, "class", "form-group col");
        builder.AddMarkupContent(500, "<label>Έως Ηλικία</label>");
        builder.OpenElement(501, "input");
        builder.AddAttribute(502, "type", "number");
        builder.AddAttribute(503, "class", "form-control w-100");
        builder.AddAttribute(504, "disabled", IsYpologismeno);
        builder.AddAttribute(505, "value", BindConverter.FormatValue(Model.EosIlikia, CultureInfo.InvariantCulture));
        // This mirrors the Apo age input but binds Model.EosIlikia.
        builder.AddAttribute(506, "onchange", EventCallback.Factory.CreateBinder(this, (int? value) => Model.EosIlikia = value, Model.EosIlikia, CultureInfo.InvariantCulture));
        builder.SetUpdatesAttributeName("value");
        builder.CloseElement();
        builder.CloseElement();

        builder.CloseElement();

        builder.OpenElement(508, "div");
        builder.AddAttribute(509, "class", "form-group row");

        builder.OpenElement(510, "div");
        builder.AddAttribute(511, "class", "col");
        builder.AddMarkupContent(512, "<label>Φύλο</label>");
        AddMultiSelect(builder, 513, Fyla, "Key", "Value", SelectedFyla,
            value => SelectedFyla = value, () => SelectedFyla);
        builder.CloseElement();

        builder.OpenElement(528, "div");
        builder.AddAttribute(529, "class", "col d-flex flex-column");
        builder.AddMarkupContent(530, "<label>Είναι Βαρέα</label>");
        builder.OpenComponent<TelerikSwitch<bool?>>(531);
        builder.AddAttribute(532, "Enabled", !IsYpologismeno);
        builder.AddAttribute(533, "Value", Model.EinaiVarea);
        // The switch is bool?, so EinaiVarea can be true, false or null.
        builder.AddAttribute(534, "ValueChanged", EventCallback.Factory.Create<bool?>(this, value => Model.EinaiVarea = value));
        builder.AddAttribute(535, "ValueExpression", (Expression<Func<bool?>>)(() => Model.EinaiVarea));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(537, "div");
        builder.AddAttribute(538, "class", "col d-flex flex-column");
        builder.AddMarkupContent(539, "<label>Εξαίρεση Ενταγμένων με Τρόπο Ένταξης</label>");
        // Passing null for autoClose leaves AutoClose unset, so the component's own default
        // applies. Every other AddMultiSelect call keeps the default false, which keeps the
        // dropdown open between picks.
        AddMultiSelect(builder, 540, EksairesiEntagmenonTropoiEntaksis, "Id", "Perigrafi", EksairesiEntagmenonFilter,
            value => EksairesiEntagmenonFilter = value, () => EksairesiEntagmenonFilter, autoClose: null);
        builder.CloseElement();

        builder.OpenElement(554, "div");
        builder.AddAttribute(555, "class", "col d-flex flex-column");
        builder.AddMarkupContent(556, "<label>Αποσπασμένοι Εργαζόμενοι Φορέα μας</label>");
        // This combo uses a non-nullable int and binds straight to Model.EksairesiApospasmenon,
        // with EksairesiApospasmenonTypes as its options.
        builder.OpenComponent<TelerikComboBox<Pair<int, string>, int>>(557);
        builder.AddAttribute(558, "Class", "w-100");
        builder.AddAttribute(559, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(560, "Filterable", true);
        builder.AddAttribute(561, "Placeholder", "Επιλογή...");
        builder.AddAttribute(562, "Data", EksairesiApospasmenonTypes);
        builder.AddAttribute(563, "ValueField", "Key");
        builder.AddAttribute(564, "TextField", "Value");
        builder.AddAttribute(565, "ClearButton", true);
        builder.AddAttribute(566, "Enabled", !IsYpologismeno);
        builder.AddAttribute(567, "Value", Model.EksairesiApospasmenon);
        builder.AddAttribute(568, "ValueChanged", EventCallback.Factory.Create<int>(this, value => Model.EksairesiApospasmenon = value));
        builder.AddAttribute(569, "ValueExpression", (Expression<Func<int>>)(() => Model.EksairesiApospasmenon));
        builder.CloseComponent();
        builder.CloseElement();

        builder.OpenElement(571, "div");
        builder.AddAttribute(572, "class", "col-12 mt-1");
        builder.AddMarkupContent(573, "<label class=\"d-flex justify-content-between align-items-center\">Ετικέτες Σύμβασης</label>");
        AddMultiSelect(builder, 574, Etiketes, "Key", "Value", SelectedEtiketes,
            value => SelectedEtiketes = value, () => SelectedEtiketes);
        builder.CloseElement();

        builder.CloseElement();

        // The exclusion row reuses the data sources of the inclusion pickers but writes to its own
        // Selected*Ekseroumen* lists.
        builder.OpenElement(589, "div");
        builder.AddAttribute(590, "class", "form-group row");

        builder.OpenElement(591, "div");
        builder.AddAttribute(592, "class", "form-group col-2");
        builder.AddMarkupContent(593, "<label>Εξαιρ. Είδος Απασχόλησης</label>");
        AddMultiSelect(builder, 594, EidosApascholisis, "Key", "Value", SelectedEkseroumenaEidiApascholisis,
            value => SelectedEkseroumenaEidiApascholisis = value, () => SelectedEkseroumenaEidiApascholisis);
        builder.CloseElement();

        builder.OpenElement(609, "div");
        builder.AddAttribute(610, "class", "form-group col-2");
        builder.AddMarkupContent(611, "<label>Εξαιρ. Είδος Σύμβασης</label>");
        AddMultiSelect(builder, 612, EidiSymvasis, "Id", "Perigrafi", SelectedEkseroumenaEidiSymvasis,
            value => SelectedEkseroumenaEidiSymvasis = value, () => SelectedEkseroumenaEidiSymvasis);
        builder.CloseElement();

        builder.OpenElement(627, "div");
        builder.AddAttribute(628, "class", "form-group col-2");
        builder.AddMarkupContent(629, "<label>Εξαιρ. Κατ. Εκπαιδευσης</label>");
        AddMultiSelect(builder, 630, KatigoriesEkpaidefsis, "Key", "Value", SelectedEkseroumenesKatigoriesEkpaidefsis,
            value => SelectedEkseroumenesKatigoriesEkpaidefsis = value, () => SelectedEkseroumenesKatigoriesEkpaidefsis);
        builder.CloseElement();

        builder.OpenElement(645, "div");
        builder.AddAttribute(646, "class", "form-group col-3");
        builder.AddMarkupContent(647, "<label>Εξαιρ. Κλάδος</label>");
        // Exclusion pickers use the full Kladoi and Eidikotites lists, not the Filtered ones, so
        // the inactive checkboxes above do not affect them.
        AddMultiSelect(builder, 648, Kladoi, "Id", "Perigrafi", SelectedEkseroumenoiKladoi,
            value => SelectedEkseroumenoiKladoi = value, () => SelectedEkseroumenoiKladoi);
        builder.CloseElement();

        builder.OpenElement(663, "div");
        builder.AddAttribute(664, "class", "form-group col-3");
        builder.AddMarkupContent(665, "<label>Εξαιρ. Ειδικότητα</label>");
        AddMultiSelect(builder, 666, Eidikotites, "Id", "Perigrafi", SelectedEkseroumenesEidikotites,
            value => SelectedEkseroumenesEidikotites = value, () => SelectedEkseroumenesEidikotites);
        builder.CloseElement();

        builder.CloseElement();

        builder.CloseElement();
        builder.CloseElement();
    }

    /// <summary>
    /// Renders one labelled TelerikDatePicker&lt;DateTime?&gt; column. The caller supplies the
    /// current value, a setter and an expression naming the same member. The expression identifies
    /// the bound field for the form component's validation.
    /// </summary>
    private void AddDatePickerColumn(RenderTreeBuilder builder, int sequence, string label, DateTime? value,
        Action<DateTime?> setValue, Expression<Func<DateTime?>> valueExpression)
    {
        // The region gives the helper its own sequence scope. The literals 0 to 9 inside stay
        // valid for every call, and only the caller's sequence must be unique in the outer
        // builder.
        builder.OpenRegion(sequence);
        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "col");
        builder.OpenElement(2, "label");
        builder.AddContent(3, label);
        builder.CloseElement();
        builder.OpenComponent<TelerikDatePicker<DateTime?>>(4);
        builder.AddAttribute(5, "Class", "form-control");
        // Date filters lock together with the rest of the form once IsYpologismeno is true.
        builder.AddAttribute(6, "Enabled", !IsYpologismeno);
        builder.AddAttribute(7, "Value", value);
        // Creating the callback with this component as receiver makes Blazor re-render the
        // component after setValue runs.
        builder.AddAttribute(8, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, setValue));
        builder.AddAttribute(9, "ValueExpression", valueExpression);
        builder.CloseComponent();
        builder.CloseElement();
        builder.CloseRegion();
    }

    /// <summary>
    /// Renders a filterable TelerikMultiSelect whose value is the list of selected int keys.
    /// valueField and textField are property names on TItem, for example Key/Value for Pair items
    /// or Id/Perigrafi for entity lists. The setter and expression must refer to the same member as
    /// value.
    /// </summary>
    private void AddMultiSelect<TItem>(RenderTreeBuilder builder, int sequence, IEnumerable<TItem> data,
        string valueField, string textField, List<int> value, Action<List<int>> setValue,
        Expression<Func<List<int>>> valueExpression, bool? autoClose = false, RenderFragment<TItem> itemTemplate = null)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<TelerikMultiSelect<TItem, int>>(0);
        builder.AddAttribute(1, "Class", "w-100");
        // When autoClose is null, the attribute is skipped entirely and sequence 2 is simply
        // unused. Gaps in sequence numbers are allowed.
        if (autoClose.HasValue)
        {
            builder.AddAttribute(2, "AutoClose", autoClose.Value);
        }
        builder.AddAttribute(3, "FilterOperator", StringFilterOperator.Contains);
        builder.AddAttribute(4, "Filterable", true);
        builder.AddAttribute(5, "Placeholder", "Επιλογή...");
        builder.AddAttribute(6, "Data", data);
        builder.AddAttribute(7, "ValueField", valueField);
        builder.AddAttribute(8, "TextField", textField);
        builder.AddAttribute(9, "ClearButton", true);
        builder.AddAttribute(10, "Enabled", !IsYpologismeno);
        builder.AddAttribute(11, "Value", value);
        builder.AddAttribute(12, "ValueChanged", EventCallback.Factory.Create<List<int>>(this, setValue));
        builder.AddAttribute(13, "ValueExpression", valueExpression);
        // Without an itemTemplate, no ItemTemplate attribute is passed and the options show the
        // TextField value.
        if (itemTemplate != null)
        {
            builder.AddAttribute(14, "ItemTemplate", itemTemplate);
        }
        builder.CloseComponent();
        builder.CloseRegion();
    }

    /// <summary>
    /// Renders a small bool? checkbox for the inactive-item toggles. It stores the new value
    /// through setValue and also runs onChange, so the caller can rebuild a dependent list.
    /// </summary>
    private void AddAnenergoiCheckBox(RenderTreeBuilder builder, int sequence, bool? value, Action<bool?> setValue,
        Expression<Func<bool?>> valueExpression, Action onChange)
    {
        builder.OpenRegion(sequence);
        builder.OpenComponent<TelerikCheckBox<bool?>>(0);
        builder.AddAttribute(1, "Class", "ml-1");
        // OnChange is bound separately from ValueChanged. Its object argument is ignored, and
        // onChange only triggers the caller's refresh.
        builder.AddAttribute(2, "OnChange", EventCallback.Factory.Create<object>(this, onChange));
        builder.AddAttribute(3, "Enabled", !IsYpologismeno);
        builder.AddAttribute(4, "Value", value);
        builder.AddAttribute(5, "ValueChanged", EventCallback.Factory.Create<bool?>(this, setValue));
        builder.AddAttribute(6, "ValueExpression", valueExpression);
        builder.CloseComponent();
        builder.CloseRegion();
    }
}

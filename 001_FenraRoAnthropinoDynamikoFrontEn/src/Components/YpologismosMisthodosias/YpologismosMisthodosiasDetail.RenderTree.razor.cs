/*
 * Builds the payroll-calculation detail view by hand with RenderTreeBuilder. It renders a page
 * title, a loader while Model is null, and a card made of three parts: a header with action and
 * report menus, a body of editable fields and filters, and a footer of save and calculation
 * buttons. An optional totals card follows, and saved records (Model.Id > 0) also get a tab strip
 * of related lists. Local functions share the one builder, and each writes into its own band of
 * sequence numbers so diffing stays stable when conditional blocks appear or vanish. Inputs write
 * straight into Model, while buttons and menus set the component's dialog and modal flags or call
 * its handlers. The modal and confirmation dialogs, rendered last, read those flags on the next
 * render.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.Activation;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Anadromika;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Apd;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Eap;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Parousiologio;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using OrganogrammaFiltersControl = FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.Controls.OrganogrammaFilters;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias
{
    public partial class YpologismosMisthodosiasDetail : ComponentBase, IAsyncDisposable
    {
        /// <summary>
        /// Emits the whole view in a fixed order: title, loader, main section, tabs, modal, then
        /// dialogs. When Model is null this is the loading state, and only the loader, the modal
        /// and the dialogs are emitted. The local functions below capture builder, so they are
        /// valid only while this call runs. The bands used are 10–37 header, 40–215 body, 220–236
        /// multi-select, 240–244 button, 250–266 footer, 270–281 totals, 300–307 tabs, 400–406
        /// modal and 410–425 dialogs.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (Model != null)
            {
                // The title fragment gets its own builder when PageTitle renders it, so its
                // sequences 0 and 1 do not clash with the outer numbering.
                RenderFragment pageTitle = title =>
                {
                    title.AddContent(0, "ΥΜ: ");
                    title.AddContent(1, Model.AA);
                };
                // PageTitle receives the fragment as ChildContent, so the prefix plus Model.AA
                // becomes the page title only once Model has loaded.
                builder.OpenComponent<PageTitle>(0);
                builder.AddAttribute(1, "ChildContent", pageTitle);
                builder.CloseComponent();
            }

            // The loader is always in the tree. Only IsLoading changes: true while Model is null,
            // false afterwards.
            builder.OpenComponent<EgLoader>(2);
            // Model == null is the only signal used for loading, so a Model that stays null keeps
            // the loader on and hides every field.
            builder.AddAttribute(3, "IsLoading", Model == null);
            builder.CloseComponent();

            if (Model != null)
            {
                // The section wraps the main card and the optional totals card. The tab strip is
                // emitted after this section is closed at the matching CloseElement below.
                builder.OpenElement(4, "section");
                builder.OpenElement(5, "div");
                builder.AddAttribute(6, "class", "card");
                // Header, body and footer must run in this order between the card div's open and
                // close, because each one appends its own child elements to that div.
                RenderHeader();
                RenderBody();
                RenderFooter();
                builder.CloseElement();

                // Totals appear only when the state is none of Anoikto, SeYpologismo or Problima
                // and Synola has been loaded. For example, Katastasi Problima with a non-null
                // Synola still shows no totals card.
                if (Model.Katastasi != KatastasiYpologismouMisthodosias.Anoikto
                    && Model.Katastasi != KatastasiYpologismouMisthodosias.SeYpologismo
                    && Model.Katastasi != KatastasiYpologismouMisthodosias.Problima
                    && Synola != null)
                {
                    RenderSynola();
                }
                // This closes the section opened at sequence 4, so the totals card stays inside
                // the section whether or not it was rendered.
                builder.CloseElement();

                // Tabs need a saved record, because every list inside them is keyed by Model.Id.
                if (Model.Id > 0) { RenderTabs(); }
            }

            // These run even when Model is null. Whether the modal and dialogs are visible depends
            // only on IsAddModalOpen and the IsConfirmDialogOpen_* flags.
            RenderAnadromikaModal();
            RenderConfirmationDialogs();

            // Renders the coloured header bar: a back link, the title line (AA / Etos : state
            // description) and, on the right, the action and report menus when their conditions
            // hold.
            void RenderHeader()
            {
                builder.OpenElement(10, "div");
                // The background class is "bg-" followed by whatever
                // KatastasiYpologismouMisthodosiasToColor returns for the current state. A
                // returned value X gives the class bg-X.
                builder.AddAttribute(11, "class", "card-header text-light py-1 d-flex align-items-center justify-content-between bg-" + KatastasiYpologismouMisthodosiasToColor(Model?.Katastasi));

                builder.OpenElement(12, "div");
                builder.AddAttribute(13, "class", "d-flex align-items-center");
                builder.OpenElement(14, "a");
                builder.AddAttribute(15, "class", "btn btn-outline-light btn-sm mr-1 mb-0");
                // The back link is a plain relative href to the calculations list, so navigating
                // back is a normal browser navigation, not a callback.
                builder.AddAttribute(16, "href", "m/ypologismoi-misthodosias");
                // AddMarkupContent inserts the string as raw HTML. This is how the icon element is
                // rendered rather than shown as text.
                builder.AddMarkupContent(17, "<i class=\"fas fa-long-arrow-alt-left fa-2x px-2\"></i>");
                builder.CloseElement();
                builder.OpenElement(18, "h4");
                builder.AddAttribute(19, "class", "card-title py-1 my-auto mr-auto");
                builder.AddMarkupContent(20, "<i class=\"fas fa-file-alt\"></i> Υπολογισμός ");
                builder.AddContent(21, Model.AA);
                builder.AddContent(22, " / ");
                builder.AddContent(23, Model.Etos);
                builder.AddContent(24, " : ");
                builder.AddContent(25, EnumHelper.GetDescription(Model.Katastasi));
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(26, "div");
                builder.AddAttribute(27, "class", "d-flex align-items-center ml-2");
                // The action menu is built only if the first entry of Actions has at least one
                // visible sub-item. If Actions is empty, FirstOrDefault yields null, the
                // comparison with true fails, and no menu appears. The same happens when every
                // sub-item has IsVisible false.
                if (Actions.FirstOrDefault()?.SubSectionList?.Any(a => a.IsVisible) == true)
                {
                    // The item template is invoked by TelerikMenu once per item, at every level.
                    // Each invocation gets its own builder, so the sequences 0–9 inside are local
                    // to that item.
                    RenderFragment<ActionMenuItem> actionTemplate = item => menu =>
                    {
                        // Invisible items return before emitting anything, so they take up no
                        // space in the menu even though they are still present in the data.
                        if (!item.IsVisible) { return; }
                        menu.OpenElement(0, "button");
                        menu.AddAttribute(1, "type", "button");
                        // The p-1 padding is added only for items that have children, and such
                        // items still render the same button shape.
                        menu.AddAttribute(2, "class", "btn btn-outline-light btn-sm mb-0 text-primary " + (item.SubSectionList != null ? "p-1" : "") + " text-left w-100");
                        // OnItemClicked is wrapped with this component as receiver. The detail
                        // view therefore re-renders after the item's handler runs.
                        menu.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, item.OnItemClicked));
                        // For items with sub-items, the click's default action and its propagation
                        // are suppressed. Leaf items let the click go through normally.
                        menu.AddEventPreventDefaultAttribute(4, "onclick", item.SubSectionList != null);
                        menu.AddEventStopPropagationAttribute(5, "onclick", item.SubSectionList != null);
                        menu.OpenElement(6, "i");
                        menu.AddAttribute(7, "class", item.IconClass);
                        menu.CloseElement();
                        menu.AddContent(8, " ");
                        menu.AddContent(9, item.Section);
                        menu.CloseElement();
                    };
                    // ItemsField names the property TelerikMenu reads to find children, which is
                    // how one flat Data list becomes a nested menu.
                    builder.OpenComponent<TelerikMenu<ActionMenuItem>>(28);
                    builder.AddAttribute(29, "Data", Actions);
                    builder.AddAttribute(30, "Class", "btn btn-outline-light btn-sm mb-0 p-0 mr-1");
                    builder.AddAttribute(31, "ItemsField", "SubSectionList");
                    builder.AddAttribute(32, "ItemTemplate", actionTemplate);
                    builder.CloseComponent();
                }

                // The reports menu requires a saved record and no running calculation. While
                // YpologismosProgress is non-null the menu is removed entirely.
                if (Model.Id > 0 && YpologismosProgress == null)
                {
                    RenderFragment<ReportMenuItem> reportTemplate = item => menu =>
                    {
                        string cssClass = "btn btn-outline-light btn-sm mb-0 text-primary " + (item.SubSectionList != null ? "p-1" : "") + " text-left w-100";
                        // Items with a click handler render as a button that passes the item
                        // itself to its handler. Items without one render as a link to item.Page.
                        if (item.OnItemClicked != null)
                        {
                            menu.OpenElement(0, "button");
                            menu.AddAttribute(1, "type", "button");
                            menu.AddAttribute(2, "class", cssClass);
                            // The lambda captures item, so each button calls OnItemClicked with
                            // its own menu item rather than the last one rendered.
                            menu.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => item.OnItemClicked(item)));
                            menu.AddEventPreventDefaultAttribute(4, "onclick", item.SubSectionList != null);
                            menu.AddEventStopPropagationAttribute(5, "onclick", item.SubSectionList != null);
                            menu.AddMarkupContent(6, "<i class=\"fas fa-print\"></i> ");
                            menu.AddContent(7, item.Section);
                            menu.CloseElement();
                        }
                        else
                        {
                            // The link opens item.Page in a new browser tab (target _blank), so
                            // the detail view stays open.
                            menu.OpenElement(8, "a");
                            menu.AddAttribute(9, "href", item.Page);
                            menu.AddAttribute(10, "class", cssClass);
                            menu.AddAttribute(11, "target", "_blank");
                            menu.AddMarkupContent(12, "<i class=\"fas fa-print\"></i> ");
                            menu.AddContent(13, item.Section);
                            menu.CloseElement();
                        }
                    };
                    builder.OpenComponent<TelerikMenu<ReportMenuItem>>(33);
                    builder.AddAttribute(34, "Data", MisthodotikiKatastasiReports);
                    builder.AddAttribute(35, "Class", "btn btn-outline-light mb-0 p-0 menu-np");
                    builder.AddAttribute(36, "ItemsField", "SubSectionList");
                    builder.AddAttribute(37, "ItemTemplate", reportTemplate);
                    builder.CloseComponent();
                }
                builder.CloseElement();
                builder.CloseElement();
            }

            // Renders the form body in three rows. The first holds description, payroll type,
            // year, month and the two switches. The second holds the period dates, file months and
            // read-only statuses. The third holds the filters, instructions, comment and error
            // text.
            void RenderBody()
            {
                builder.OpenElement(40, "div");
                builder.AddAttribute(41, "class", "card-body");

                builder.OpenElement(42, "div");
                builder.AddAttribute(43, "class", "row form-group");

                builder.OpenElement(44, "div");
                builder.AddAttribute(45, "class", "col-md-3");
                builder.OpenElement(46, "label");
                builder.AddAttribute(47, "class", "d-flex align-items-center justify-content-between");
                builder.AddContent(48, "Περιγραφή");
                // The auto-fill button for the description exists only while the record is new.
                // AutoFillPerigrafi is the handler it triggers.
                if (Model.Id == 0)
                {
                    builder.OpenElement(49, "div");
                    builder.AddAttribute(50, "class", "d-flex align-items-baseline ml-1");
                    builder.OpenElement(51, "button");
                    builder.AddAttribute(52, "class", "btn btn-primary btn-sm p-0 m-0");
                    builder.AddAttribute(53, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, AutoFillPerigrafi));
                    builder.AddContent(54, "Συμπλήρωση Περιγραφής");
                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.OpenElement(55, "input");
                builder.AddAttribute(56, "class", "form-control w-100");
                builder.AddAttribute(57, "type", "text");
                // The description stays editable in every state except OrganogrammaApoxwrisimenwn.
                builder.AddAttribute(58, "disabled", Model.Katastasi == KatastasiYpologismouMisthodosias.OrganogrammaApoxwrisimenwn);
                builder.AddAttribute(59, "value", BindConverter.FormatValue(Model.Perigrafi));
                // CreateBinder plus SetUpdatesAttributeName is the long form of @bind. onchange
                // writes the text into Model.Perigrafi, and the renderer knows this event updates
                // the value attribute, so it keeps the DOM value in sync.
                builder.AddAttribute(60, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => Model.Perigrafi = value, Model.Perigrafi));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.CloseElement();

                // The ValueExpression lambdas identify which Model property each Telerik input
                // edits, as @bind-Value would supply. The ValueChanged lambdas next to them do the
                // actual writes.
                Expression<Func<int>> eidosMisthodosiasExpression = () => Model.EidosMisthodosiasId;
                builder.OpenElement(61, "div");
                // Column widths are paired so the first row adds up to twelve. With retroactive
                // payments enabled it is 3+3+1+2+2+1, and without them 3+4+1+2+2. When the lock
                // switch is hidden the row is one or two columns short.
                builder.AddAttribute(62, "class", IsPliromiAnadromikonEnabled ? "col-md-3" : "col-md-4");
                builder.AddMarkupContent(63, "<label>Είδος Μισθοδοσίας</label>");
                // Payroll type combo over EidiMisthodosiasList.Data, storing the Id and showing
                // Perigrafi. ClearButton is off, so the user can change the type but cannot empty
                // it.
                builder.OpenComponent<TelerikComboBox<EidosMisthodosiasListDto, int>>(64);
                builder.AddAttribute(65, "Class", "w-100");
                builder.AddAttribute(66, "FilterOperator", StringFilterOperator.Contains);
                builder.AddAttribute(67, "Data", EidiMisthodosiasList.Data);
                builder.AddAttribute(68, "ValueField", "Id");
                builder.AddAttribute(69, "TextField", "Perigrafi");
                builder.AddAttribute(70, "Placeholder", "Επιλογή...");
                builder.AddAttribute(71, "ClearButton", false);
                builder.AddAttribute(72, "Filterable", true);
                // Two callbacks are wired: ValueChanged stores the new Id in Model, and OnChange
                // additionally runs OnEidosMisthodosiasChanged.
                builder.AddAttribute(73, "OnChange", EventCallback.Factory.Create<object>(this, OnEidosMisthodosiasChanged));
                // The payroll type, year, month, retroactive switch and all four multi-selects are
                // editable only while Model.Id == 0. After the first save they are display-only.
                builder.AddAttribute(74, "Enabled", Model.Id == 0);
                builder.AddAttribute(75, "Value", Model.EidosMisthodosiasId);
                builder.AddAttribute(76, "ValueChanged", EventCallback.Factory.Create<int>(this, (int value) => Model.EidosMisthodosiasId = value));
                builder.AddAttribute(77, "ValueExpression", eidosMisthodosiasExpression);
                builder.CloseComponent();
                builder.CloseElement();

                builder.OpenElement(78, "div");
                builder.AddAttribute(79, "class", "col-md-1");
                builder.AddMarkupContent(80, "<label>Έτος</label>");
                builder.OpenElement(81, "input");
                builder.AddAttribute(82, "class", "form-control w-100");
                builder.AddAttribute(83, "type", "text");
                // The year is editable only for new records. The binder converts the text to int,
                // and input that does not convert leaves Model.Etos at its previous value.
                builder.AddAttribute(84, "disabled", Model.Id != 0);
                builder.AddAttribute(85, "value", BindConverter.FormatValue(Model.Etos));
                builder.AddAttribute(86, "onchange", EventCallback.Factory.CreateBinder(this, (int value) => Model.Etos = value, Model.Etos));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.CloseElement();

                // The month is nullable. With ClearButton on, the user can set it back to null,
                // which re-enables the free date range below.
                Expression<Func<int?>> minasExpression = () => Model.Minas;
                builder.OpenElement(87, "div");
                builder.AddAttribute(88, "class", "col-md-2");
                builder.AddMarkupContent(89, "<label>Μήνας</label>");
                // Options come from UIUtils.MonthPairs, where Key is the month number stored in
                // Model.Minas and Value is the displayed text.
                builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(90);
                builder.AddAttribute(91, "Class", "w-100");
                builder.AddAttribute(92, "Data", UIUtils.MonthPairs);
                builder.AddAttribute(93, "ValueField", "Key");
                builder.AddAttribute(94, "TextField", "Value");
                builder.AddAttribute(95, "Placeholder", "Επιλογή...");
                builder.AddAttribute(96, "ClearButton", true);
                builder.AddAttribute(97, "Enabled", Model.Id == 0);
                builder.AddAttribute(98, "Filterable", true);
                builder.AddAttribute(99, "FilterOperator", StringFilterOperator.Contains);
                builder.AddAttribute(100, "Value", Model.Minas);
                builder.AddAttribute(101, "ValueChanged", EventCallback.Factory.Create<int?>(this, (int? value) => Model.Minas = value));
                builder.AddAttribute(102, "ValueExpression", minasExpression);
                builder.CloseComponent();
                builder.CloseElement();

                // The retroactive-payments switch is shown only when IsPliromiAnadromikonEnabled
                // is set. Its value later decides whether the retroactive-payments tab exists.
                if (IsPliromiAnadromikonEnabled)
                {
                    Expression<Func<bool>> pliromiAnadromikonExpression = () => Model.PliromiAnadromikon;
                    builder.OpenElement(103, "div");
                    builder.AddAttribute(104, "class", "col-md-2 d-flex flex-column");
                    builder.AddMarkupContent(105, "<label class=\"mb-1\" for=\"PliromiAnadromikon\">Πληρωμή Αναδρομικών</label>");
                    builder.OpenComponent<TelerikSwitch<bool>>(106);
                    builder.AddAttribute(107, "Id", "PliromiAnadromikon");
                    builder.AddAttribute(108, "Enabled", Model.Id == 0);
                    builder.AddAttribute(109, "OnLabel", "Nαι");
                    builder.AddAttribute(110, "OffLabel", "Oχι");
                    builder.AddAttribute(111, "Value", Model.PliromiAnadromikon);
                    builder.AddAttribute(112, "ValueChanged", EventCallback.Factory.Create<bool>(this, (bool value) => Model.PliromiAnadromikon = value));
                    builder.AddAttribute(113, "ValueExpression", pliromiAnadromikonExpression);
                    builder.CloseComponent();
                    builder.CloseElement();
                }

                // The lock switch is hidden in state OrganogrammaApoxwrisimenwn, which also
                // shrinks the first row by its one or two columns.
                if (Model.Katastasi != KatastasiYpologismouMisthodosias.OrganogrammaApoxwrisimenwn)
                {
                    Expression<Func<bool>> mplokarismenosExpression = () => Model.EinaiMplokarismenosAutomatosYpologismos;
                    builder.OpenElement(114, "div");
                    // The width tracks the retroactive switch: col-md-1 when that switch takes two
                    // columns, col-md-2 otherwise.
                    builder.AddAttribute(115, "class", (IsPliromiAnadromikonEnabled ? "col-md-1" : "col-md-2") + " d-flex flex-column");
                    builder.AddMarkupContent(116, "<label class=\"mb-1\" for=\"EinaiMplokarismenosAutomatosYpologismos\">Κλειδωμένος Επαναυπολογισμός</label>");
                    builder.OpenComponent<TelerikSwitch<bool>>(117);
                    builder.AddAttribute(118, "Id", "EinaiMplokarismenosAutomatosYpologismos");
                    builder.AddAttribute(119, "OnLabel", "Nαι");
                    builder.AddAttribute(120, "OffLabel", "Oχι");
                    // Only users for whom appStateSrv reports IsAdmin or
                    // IsYpallilosGrafeiouMisthodosias can toggle the lock. Others see it
                    // read-only. The footer's recalculation buttons disappear while it is on.
                    builder.AddAttribute(121, "Enabled", appStateSrv.User.IsAdmin() || appStateSrv.User.IsYpallilosGrafeiouMisthodosias());
                    builder.AddAttribute(122, "Value", Model.EinaiMplokarismenosAutomatosYpologismos);
                    builder.AddAttribute(123, "ValueChanged", EventCallback.Factory.Create<bool>(this, (bool value) => Model.EinaiMplokarismenosAutomatosYpologismos = value));
                    builder.AddAttribute(124, "ValueExpression", mplokarismenosExpression);
                    builder.CloseComponent();
                    builder.CloseElement();
                }
                builder.CloseElement();

                builder.OpenElement(125, "div");
                builder.AddAttribute(126, "class", "row form-group");

                // The date range can be edited only for a new record with no month chosen. For
                // example, a new record with Minas = 3 has both pickers disabled, and clearing the
                // month on that record enables them.
                bool periodEnabled = Model.Id == 0 && Model.Minas == null;
                Expression<Func<DateTime>> imerominiaApoExpression = () => Model.ImerominiaApo;
                builder.OpenElement(127, "div");
                builder.AddAttribute(128, "class", "col-md-2");
                builder.AddMarkupContent(129, "<label>Ημ. Από </label>");
                // Both range pickers bind non-nullable DateTime, so the range always holds some
                // value even when disabled.
                builder.OpenComponent<TelerikDatePicker<DateTime>>(130);
                builder.AddAttribute(131, "Class", "form-control w-100");
                builder.AddAttribute(132, "Enabled", periodEnabled);
                builder.AddAttribute(133, "Value", Model.ImerominiaApo);
                builder.AddAttribute(134, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, (DateTime value) => Model.ImerominiaApo = value));
                builder.AddAttribute(135, "ValueExpression", imerominiaApoExpression);
                builder.CloseComponent();
                builder.CloseElement();

                Expression<Func<DateTime>> imerominiaEosExpression = () => Model.ImerominiaEos;
                builder.OpenElement(136, "div");
                builder.AddAttribute(137, "class", "col-md-2");
                builder.AddMarkupContent(138, "<label>Ημ. Εώς </label>");
                builder.OpenComponent<TelerikDatePicker<DateTime>>(139);
                builder.AddAttribute(140, "Class", "form-control w-100");
                builder.AddAttribute(141, "Enabled", periodEnabled);
                builder.AddAttribute(142, "Value", Model.ImerominiaEos);
                builder.AddAttribute(143, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, (DateTime value) => Model.ImerominiaEos = value));
                builder.AddAttribute(144, "ValueExpression", imerominiaEosExpression);
                builder.CloseComponent();
                builder.CloseElement();

                // The APD-file month picker opens in year view with format "MMM yyyy", so the user
                // picks a month rather than a day. It carries no Enabled attribute and stays
                // editable in every state.
                Expression<Func<DateTime?>> apdExpression = () => Model.ImerominiaPouPaeiApd;
                builder.OpenElement(145, "div");
                builder.AddAttribute(146, "class", "col-md-2");
                builder.AddMarkupContent(147, "<label>Μήνας Αρχείου ΑΠΔ</label>");
                builder.OpenComponent<TelerikDatePicker<DateTime?>>(148);
                builder.AddAttribute(149, "Class", "form-control w-100");
                builder.AddAttribute(150, "View", CalendarView.Year);
                builder.AddAttribute(151, "Format", "MMM yyyy");
                // ValueChanged stores the date and OnChange also runs
                // OnImerominiaPouPaeiApdChanged. The FMY picker below follows the same pattern
                // with its own handler.
                builder.AddAttribute(152, "OnChange", EventCallback.Factory.Create<object>(this, OnImerominiaPouPaeiApdChanged));
                builder.AddAttribute(153, "Value", Model.ImerominiaPouPaeiApd);
                builder.AddAttribute(154, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, (DateTime? value) => Model.ImerominiaPouPaeiApd = value));
                builder.AddAttribute(155, "ValueExpression", apdExpression);
                builder.CloseComponent();
                builder.CloseElement();

                Expression<Func<DateTime?>> fmyExpression = () => Model.ImerominiaEkatharisisFmy;
                builder.OpenElement(156, "div");
                builder.AddAttribute(157, "class", "col-md-2");
                builder.AddMarkupContent(158, "<label>Μήνας Εκκαθάρισης ΦΜΥ</label>");
                builder.OpenComponent<TelerikDatePicker<DateTime?>>(159);
                builder.AddAttribute(160, "Class", "form-control w-100");
                builder.AddAttribute(161, "View", CalendarView.Year);
                builder.AddAttribute(162, "Format", "MMM yyyy");
                builder.AddAttribute(163, "OnChange", EventCallback.Factory.Create<object>(this, OnImerominiaEkatharisisFmyChanged));
                builder.AddAttribute(164, "Value", Model.ImerominiaEkatharisisFmy);
                builder.AddAttribute(165, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, (DateTime? value) => Model.ImerominiaEkatharisisFmy = value));
                builder.AddAttribute(166, "ValueExpression", fmyExpression);
                builder.CloseComponent();
                builder.CloseElement();

                // Three read-only status lines, each showing the enum's description text from
                // EnumHelper.GetDescription: EAP state, APD state and financial state.
                builder.OpenElement(167, "div");
                builder.AddAttribute(168, "class", "col-md-4");
                builder.AddMarkupContent(169, "<label>Κατάσταση ΕΑΠ : </label>");
                builder.OpenElement(170, "span");
                builder.AddContent(171, EnumHelper.GetDescription(Model.KatastasiEap));
                builder.CloseElement();
                builder.AddMarkupContent(172, "<br>");
                builder.AddMarkupContent(173, "<label>Κατάσταση ΑΠΔ : </label>");
                builder.OpenElement(174, "span");
                builder.AddContent(175, EnumHelper.GetDescription(Model.KatastasiApd));
                builder.CloseElement();
                builder.AddMarkupContent(176, "<br>");
                builder.AddMarkupContent(177, "<label>Κατάσταση Οικον. : </label>");
                builder.OpenElement(178, "span");
                builder.AddContent(179, EnumHelper.GetDescription(Model.KatastasiOikonomiki));
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();

                builder.OpenElement(180, "div");
                builder.AddAttribute(181, "class", "row form-group");

                // Each multi-select gets its own outer sequence (182–185), so the four sibling
                // divs diff independently. The setter lambdas write the chosen int lists back into
                // the component's Selected* properties.
                RenderMultiSelect(182, "Ομάδα μισθοδοσίας", OmadesMisthodosias, "Key", "Value", SelectedOmadesMisthodosias, value => SelectedOmadesMisthodosias = value, () => SelectedOmadesMisthodosias);
                RenderMultiSelect(183, "Είδος Σύμβασης", EidiSymvasis, "Id", "Perigrafi", SelectedEidiSymvasis, value => SelectedEidiSymvasis = value, () => SelectedEidiSymvasis);
                RenderMultiSelect(184, "Είδος Εργαζομένου", EidiErgazomenou, "Key", "Value", SelectedEidiErgazomenou, value => SelectedEidiErgazomenou = value, () => SelectedEidiErgazomenou);
                RenderMultiSelect(185, "Είδος Απασχόλησης", EidiApascholisis, "Key", "Value", SelectedEidiApascholisis, value => SelectedEidiApascholisis = value, () => SelectedEidiApascholisis);

                builder.OpenElement(186, "div");
                builder.AddAttribute(187, "class", "form-group col-12");
                // The organisational-chart filter is embedded with the positions and employees
                // levels hidden. Single and bulk filter changes go to separate handlers.
                builder.OpenComponent<OrganogrammaFiltersControl>(188);
                builder.AddAttribute(189, "FilterChanged", EventCallback.Factory.Create<PropertyFilter>(this, OnOrganogrammaFilterChanged));
                builder.AddAttribute(190, "FiltersChanged", EventCallback.Factory.Create<PropertyFilter[]>(this, OnOrganogrammaFiltersChanged));
                builder.AddAttribute(191, "SelectedFilters", OrganogrammaFilters);
                builder.AddAttribute(192, "IsTheseisVisible", false);
                builder.AddAttribute(193, "IsErgazomenoiVisible", false);
                // The filter control is disabled whenever IsYpologismeno is true. That condition
                // is separate from the Model.Id == 0 rule used by the other selectors.
                builder.AddAttribute(194, "Disabled", IsYpologismeno);
                builder.CloseComponent();
                builder.CloseElement();

                // The payroll type's instructions box appears only when the text is non-null and
                // non-empty. AddContent renders it as text, not markup.
                if (!string.IsNullOrEmpty(Model.OdigiesEidousMisthodosias))
                {
                    builder.OpenElement(195, "div");
                    builder.AddAttribute(196, "class", "col-md-12 mt-1");
                    builder.OpenElement(197, "div");
                    builder.AddAttribute(198, "class", "alert alert-secondary");
                    builder.AddAttribute(199, "role", "alert");
                    builder.AddContent(200, Model.OdigiesEidousMisthodosias);
                    builder.CloseElement();
                    builder.CloseElement();
                }

                builder.OpenElement(201, "div");
                builder.AddAttribute(202, "class", "col-md-12 mt-1");
                builder.AddMarkupContent(203, "<label>Σχόλιο</label>");
                builder.OpenElement(204, "textarea");
                builder.AddAttribute(205, "class", "form-control w-100");
                // Like the description, the comment is locked only in state
                // OrganogrammaApoxwrisimenwn, and it uses the same binder pattern to write into
                // Model.Scholia.
                builder.AddAttribute(206, "disabled", Model.Katastasi == KatastasiYpologismouMisthodosias.OrganogrammaApoxwrisimenwn);
                builder.AddAttribute(207, "value", BindConverter.FormatValue(Model.Scholia));
                builder.AddAttribute(208, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => Model.Scholia = value, Model.Scholia));
                builder.SetUpdatesAttributeName("value");
                builder.CloseElement();
                builder.CloseElement();

                // The error box appears only when Model.Sfalmata has text. It is a disabled
                // textarea filled through AddContent, with no change handler, so it only displays.
                if (!string.IsNullOrEmpty(Model.Sfalmata))
                {
                    builder.OpenElement(209, "div");
                    builder.AddAttribute(210, "class", "col-md-12 mt-1");
                    builder.AddMarkupContent(211, "<label>Σφάλμα</label>");
                    builder.OpenElement(212, "textarea");
                    builder.AddAttribute(213, "class", "form-control w-100");
                    builder.AddAttribute(214, "disabled", true);
                    builder.AddContent(215, Model.Sfalmata);
                    builder.CloseElement();
                    builder.CloseElement();
                }
                builder.CloseElement();

                builder.CloseElement();
            }

            // Shared renderer for one labelled Telerik multi-select over int keys. The caller's
            // sequence goes on the outer div only, and the inner sequences 220–236 are fixed. That
            // is fine because each call's inner frames sit under a different parent div.
            void RenderMultiSelect<TItem>(int sequence, string label, IEnumerable<TItem> data, string valueField, string textField,
                List<int> value, Action<List<int>> valueChanged, Expression<Func<List<int>>> valueExpression)
            {
                builder.OpenElement(sequence, "div");
                builder.AddAttribute(220, "class", "col-md-3");
                builder.OpenElement(221, "label");
                builder.AddContent(222, label);
                builder.CloseElement();
                builder.OpenComponent<TelerikMultiSelect<TItem, int>>(223);
                builder.AddAttribute(224, "Class", " w-100");
                builder.AddAttribute(225, "Filterable", true);
                builder.AddAttribute(226, "FilterOperator", StringFilterOperator.Contains);
                builder.AddAttribute(227, "AutoClose", false);
                builder.AddAttribute(228, "Data", data);
                builder.AddAttribute(229, "ValueField", valueField);
                builder.AddAttribute(230, "TextField", textField);
                builder.AddAttribute(231, "Placeholder", "Επιλογή...");
                builder.AddAttribute(232, "ClearButton", true);
                // Every multi-select is editable only while the record is new, matching the other
                // selection fields in the first row.
                builder.AddAttribute(233, "Enabled", Model.Id == 0);
                builder.AddAttribute(234, "Value", value);
                // Wrapping the Action in an EventCallback with this as receiver makes the detail
                // view re-render after the selection list is replaced.
                builder.AddAttribute(235, "ValueChanged", EventCallback.Factory.Create<List<int>>(this, valueChanged));
                builder.AddAttribute(236, "ValueExpression", valueExpression);
                builder.CloseComponent();
                builder.CloseElement();
            }

            // Shared renderer for the footer buttons. The outer sequence comes from the caller,
            // and the attribute sequences 240–244 are fixed inside each button element.
            void RenderButton(int sequence, string cssClass, EventCallback<MouseEventArgs> onClick, string content)
            {
                builder.OpenElement(sequence, "button");
                builder.AddAttribute(240, "class", cssClass);
                builder.AddAttribute(241, "type", "button");
                // Every footer button is disabled while IsLoadingSave is true, so save and
                // calculation cannot be started again until the current save finishes.
                builder.AddAttribute(242, "disabled", IsLoadingSave);
                builder.AddAttribute(243, "onclick", onClick);
                // The content is inserted as markup, so callers pass HTML strings that include
                // icon elements alongside the text.
                builder.AddMarkupContent(244, content);
                builder.CloseElement();
            }

            // Chooses the footer buttons by record state. New records get save and
            // create-without-employees. Saved records get a subset of save, start calculation,
            // calculate incomplete and recalculate all, depending on Katastasi and the lock.
            void RenderFooter()
            {
                const string buttonClass = "btn btn-primary mb-0 mr-2 text-uppercase";

                builder.OpenElement(250, "div");
                builder.AddAttribute(251, "class", "card-footer");
                builder.OpenElement(252, "div");
                builder.AddAttribute(253, "class", "row");
                builder.OpenElement(254, "div");
                builder.AddAttribute(255, "class", "col-md-12 d-flex flex-wrap align-items-center justify-content-center");
                if (Model.Id > 0)
                {
                    // Save is offered for saved records in every state except SeYpologismo, so a
                    // running calculation leaves the footer without a save button.
                    if (Model.Katastasi != KatastasiYpologismouMisthodosias.SeYpologismo)
                    {
                        RenderButton(256, buttonClass, EventCallback.Factory.Create<MouseEventArgs>(this, Save), "<i class=\"fas fa-save\"></i> Αποθήκευση");
                    }
                    // Start calculation exists only in state Anoikto. It opens the first
                    // confirmation dialog rather than starting directly.
                    if (Model.Katastasi == KatastasiYpologismouMisthodosias.Anoikto)
                    {
                        RenderButton(257, buttonClass, EventCallback.Factory.Create<MouseEventArgs>(this, () => IsConfirmDialogOpen_Ypologismos = true), "Έναρξη Υπολογισμού");
                    }
                    // Recalculation options require the lock to be off and a state other than
                    // Anoikto or SeYpologismo. For example, Problima with the lock off passes, and
                    // the same state with the lock on shows only save.
                    if (!Model.EinaiMplokarismenosAutomatosYpologismos
                        && Model.Katastasi != KatastasiYpologismouMisthodosias.Anoikto
                        && Model.Katastasi != KatastasiYpologismouMisthodosias.SeYpologismo)
                    {
                        if (Model.ExeiMiYpologismenousErgazomenous)
                        {
                            // The incomplete-only button additionally needs
                            // ExeiMiYpologismenousErgazomenous and one of
                            // ErgazomenoiMeFilenadaLathos, ErgazomenoiApoxwrimsenoi or Problima.
                            // Example: Problima with uncalculated employees shows save, incomplete
                            // and recalculate-all.
                            if (Model.Katastasi == KatastasiYpologismouMisthodosias.ErgazomenoiMeFilenadaLathos || Model.Katastasi == KatastasiYpologismouMisthodosias.ErgazomenoiApoxwrimsenoi || Model.Katastasi == KatastasiYpologismouMisthodosias.Problima)
                            {
                                RenderButton(258, buttonClass, EventCallback.Factory.Create<MouseEventArgs>(this, () => IsConfirmDialogOpen_YpologismosMiOlokliromenon = true), "Υπολογισμός μη ολοκληρωμένων");
                            }
                        }
                        // This check repeats the enclosing condition, so every state that reached
                        // this block gets the recalculate-all button.
                        if (Model.Katastasi != KatastasiYpologismouMisthodosias.Anoikto && Model.Katastasi != KatastasiYpologismouMisthodosias.SeYpologismo)
                        {
                            RenderButton(259, buttonClass, EventCallback.Factory.Create<MouseEventArgs>(this, () => IsConfirmDialogOpen_EpanaYpologismos = true), "Επαναϋπολογισμός όλων");
                        }
                    }
                }
                else
                {
                    // For an unsaved record, both buttons use the shared helper, and both are
                    // disabled during IsLoadingSave like the saved-record buttons.
                    RenderButton(260, buttonClass, EventCallback.Factory.Create<MouseEventArgs>(this, Save), "<i class=\"fas fa-save\"></i> Αποθήκευση");
                    RenderButton(261, "btn btn-primary mb-0 text-uppercase", EventCallback.Factory.Create<MouseEventArgs>(this, OnSaveXorisErgazomenousClicked), "<i class=\"fas fa-save\"></i> Δημιουργία χωρίς Εργαζομένους");
                }
                builder.CloseElement();

                // While a save is pending, a spinner row follows the buttons. The message chosen
                // is the saving text for a saved record (Id > 0) and the creating text for a new
                // one.
                if (IsLoadingSave)
                {
                    builder.OpenElement(262, "div");
                    builder.AddAttribute(263, "class", "col-md-12 d-flex align-items-center justify-content-center mt-1");
                    builder.AddMarkupContent(264, "<div class=\"spinner-border spinner-border-sm text-secondary me-2\" role=\"status\"></div>");
                    if (Model.Id > 0)
                    {
                        builder.AddMarkupContent(265, "<span>Αναμονή για ολοκλήρωση αποθήκευσης υπολογισμού</span>");
                    }
                    else
                    {
                        builder.AddMarkupContent(266, "<span>Αναμονή για ολοκλήρωση δημιουργίας υπολογισμού</span>");
                    }
                    builder.CloseElement();
                }
                builder.CloseElement();
                builder.CloseElement();
            }

            // Renders the totals card by passing the Synola amounts to SynolaView. It is called
            // only after the caller has checked Synola for null.
            void RenderSynola()
            {
                builder.OpenElement(270, "div");
                builder.AddAttribute(271, "class", "card");
                builder.OpenElement(272, "div");
                builder.AddAttribute(273, "class", "card-body");
                builder.OpenComponent<SynolaView>(274);
                // Each SynolaView parameter is filled from the matching Synola property. Both
                // sides name them slightly differently, so a rename on either side must keep this
                // mapping aligned.
                builder.AddAttribute(275, "SynolaApodoxwn", Synola.SynolaApodoxwn);
                builder.AddAttribute(276, "SynolaKratisewn", Synola.SynolaKratiseon);
                builder.AddAttribute(277, "SynolaErgodotikwnEisforwn", Synola.SynolaEisforon);
                builder.AddAttribute(278, "SynolaForwn", Synola.SynolaForon);
                builder.AddAttribute(279, "SynolaDaneiwn", Synola.SynolaDaneion);
                builder.AddAttribute(280, "PosoProkatavolon", Synola.PosoProkatavolon);
                builder.AddAttribute(281, "SynoloPliroteo", Synola.SynoloPliroteo);
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
            }

            // Builds the tab fragments first and then emits one TelerikTabStrip that renders them
            // as its children. The caller only reaches this when Model.Id > 0.
            void RenderTabs()
            {
                // The employees tab shows either a progress bar or the employee list, never both
                // at once. If progress exists but the state is not SeYpologismo, the tab body is
                // empty.
                RenderFragment ergazomenoiTab = tab =>
                {
                    tab.OpenElement(0, "section");
                    tab.OpenElement(1, "div");
                    // The progress bar needs a progress object and state SeYpologismo. Its header,
                    // info and error templates are separate fragments read at render time.
                    if (YpologismosProgress != null && Model.Katastasi == KatastasiYpologismouMisthodosias.SeYpologismo)
                    {
                        RenderFragment header = content => content.AddContent(0, "Υπολογισμός Μισθοδοσίας");
                        RenderFragment info = content =>
                        {
                            content.AddMarkupContent(0, "<span style=\"font-weight:normal\">Έχουν υπολογισθεί </span>");
                            content.OpenElement(1, "span");
                            content.AddAttribute(2, "style", "font-weight:bold");
                            content.AddContent(3, YpologismosProgress.YpologismenoiErgazomenoi);
                            content.CloseElement();
                            content.AddMarkupContent(4, "<span style=\"font-weight:normal\"> από </span>");
                            content.OpenElement(5, "span");
                            content.AddAttribute(6, "style", "font-weight:bold");
                            content.AddContent(7, YpologismosProgress.SynoloErgazomenon);
                            content.CloseElement();
                            // Remaining time is shown when either part is positive. For example, 0
                            // minutes and 45 seconds still shows the line, and 0 and 0 hides it.
                            if (YpologismosProgress.YpoloipomenosXronosLepta > 0 || YpologismosProgress.YpoloipomenosXronosDeuterolepta > 0)
                            {
                                content.OpenElement(8, "span");
                                content.AddAttribute(9, "class", "ml-2");
                                content.AddContent(10, "Χρόνος που απομένει: Λεπτά: ");
                                content.AddContent(11, YpologismosProgress.YpoloipomenosXronosLepta);
                                content.AddContent(12, " Δευτερόλεπτα: ");
                                content.AddContent(13, YpologismosProgress.YpoloipomenosXronosDeuterolepta);
                                content.CloseElement();
                            }
                        };
                        // The error template simply prints StoppingError. The bar decides whether
                        // to show it through HasError.
                        RenderFragment error = content => content.AddContent(0, YpologismosProgress.StoppingError);

                        tab.OpenElement(2, "div");
                        tab.AddAttribute(3, "class", "m-2");
                        tab.OpenComponent<TaldevelProgressBar>(4);
                        // ProgressBarValue is supplied separately from the progress object.
                        // Completion and error flags come from YpologismosProgress.
                        tab.AddAttribute(5, "Value", ProgressBarValue);
                        tab.AddAttribute(6, "HasFinished", YpologismosProgress.YpologismosCompleted);
                        tab.AddAttribute(7, "HasError", YpologismosProgress.HasStoppingError);
                        tab.AddAttribute(8, "HeaderTemplate", header);
                        tab.AddAttribute(9, "InfoTemplate", info);
                        tab.AddAttribute(10, "ErrorTemplate", error);
                        tab.CloseComponent();
                        tab.CloseElement();
                    }

                    // The employee list appears only once no calculation progress is tracked, so
                    // it takes the place of the bar after YpologismosProgress is cleared.
                    if (Model.Id > 0 && YpologismosProgress == null)
                    {
                        tab.OpenComponent<YMErgazomenoiList<YpologismosMisthodosiasErgazomenosListDto>>(11);
                        tab.AddAttribute(12, "Mode", YpologismosMisthodosiasErgazomenoiListMode.EksairoumenoiYpologismenoi);
                        tab.AddAttribute(13, "Katastasi", Model.Katastasi);
                        tab.AddAttribute(14, "YpologismosMisthodosiasId", Model.Id);
                        tab.AddAttribute(15, "IsExcelExportEnabled", true);
                        // Closing the per-employee calculation modal inside the list calls back
                        // into OnYpologismosErgazomenouModalClosed on this component.
                        tab.AddAttribute(16, "ModalYpologismosErgazomenouClosed", EventCallback.Factory.Create(this, async () => await OnYpologismosErgazomenouModalClosed()));
                        // The list instance is stored in ErgazomenoiListComponent so the rest of
                        // the class can reach it. The reference is assigned on render, so it is
                        // null until the tab has rendered.
                        tab.AddComponentReferenceCapture(17, component => ErgazomenoiListComponent = (YMErgazomenoiList<YpologismosMisthodosiasErgazomenosListDto>)component);
                        tab.CloseComponent();
                    }
                    tab.CloseElement();
                    tab.CloseElement();
                };

                // The excluded-employees list needs both a saved Model and a
                // YpologismosMisthodosiasId value. Otherwise this tab is empty. The whole Model is
                // passed to the list, not just its Id.
                RenderFragment eksairoumenoiTab = tab =>
                {
                    if (Model.Id > 0)
                    {
                        if (YpologismosMisthodosiasId.HasValue)
                        {
                            tab.OpenComponent<YpologismosMisthodosiasEksairoumenoiErgazomenoiList>(0);
                            tab.AddAttribute(1, "YpologismosMisthodosiasDto", Model);
                            tab.CloseComponent();
                        }
                    }
                };

                // The retroactive-payments tab lists items for this calculation. It reports add
                // requests through IsAddModalOpen and delete requests through
                // OnAnadromikaProsPliromiDeleteClicked.
                RenderFragment anadromikaTab = tab =>
                {
                    tab.OpenComponent<AnadromikaList>(0);
                    tab.AddAttribute(1, "YpologismosMisthodosiasId", Model.Id);
                    // Setting IsAddModalOpen here is what makes RenderAnadromikaModal show the add
                    // modal on the next render.
                    tab.AddAttribute(2, "OnOpenModalClicked", EventCallback.Factory.Create(this, () => IsAddModalOpen = true));
                    tab.AddAttribute(3, "OnDeleteAnadromikoClicked", EventCallback.Factory.Create<IEnumerable<AnadromikoListDto>>(this, async (IEnumerable<AnadromikoListDto> toDelete) => await OnAnadromikaProsPliromiDeleteClicked(toDelete)));
                    // The AnadromikaList instance is kept in AnadromikaListRef for use elsewhere
                    // in the class.
                    tab.AddComponentReferenceCapture(4, component => AnadromikaListRef = (AnadromikaList)component);
                    tab.CloseComponent();
                };

                RenderFragment parousiologiaTab = tab =>
                {
                    // When the payroll type allows no attendance data (value Tipota), a warning
                    // with a link to that payroll type's settings page is shown. Otherwise an info
                    // box lists the allowed data kinds. In both cases the attendance list is
                    // rendered below.
                    if (Model.DedomenaParousiologiouPouMporeiNaXrisimopoiisei == ParousiologioEidosDedomenon.Tipota)
                    {
                        tab.OpenElement(0, "div");
                        tab.AddAttribute(1, "class", "alert alert-danger w-50");
                        tab.OpenElement(2, "p");
                        tab.AddContent(3, "Δεν έχετε επιλεγμένα Δεδομένα Παρουσιολογίου που μπορούν να χρησιμοποιηθούν στο Είδος Μισθοδοσίας ");
                        tab.AddContent(4, Model.EidosMisthodosiasPerigrafi);
                        tab.CloseElement();
                        tab.OpenElement(5, "a");
                        tab.AddAttribute(6, "target", "_blank");
                        // The link targets the payroll type by Model.EidosMisthodosiasId and opens
                        // in a new tab.
                        tab.AddAttribute(7, "href", $"/Diaxeirisi/EidosMisthodosias/{Model.EidosMisthodosiasId}");
                        tab.AddContent(8, "Σχετική ρύθμιση στο Είδος Μισθοδοσίας");
                        tab.CloseElement();
                        tab.CloseElement();
                    }
                    else
                    {
                        tab.OpenElement(9, "div");
                        tab.AddAttribute(10, "class", "alert alert-info w-50");
                        tab.AddContent(11, "Δεδομένα Παρουσιολογίου που μπορούν να χρησιμοποιηθούν: ");
                        // The attendance data field is read as a flags enum, so GetFlagDescription
                        // renders every set flag.
                        tab.AddContent(12, EnumHelper.GetFlagDescription(Model.DedomenaParousiologiouPouMporeiNaXrisimopoiisei));
                        tab.CloseElement();
                    }
                    tab.OpenComponent<ParousiologiaProsXrisiList>(13);
                    tab.AddAttribute(14, "YpologismosMisthodosiasId", Model.Id);
                    tab.CloseComponent();
                };

                RenderFragment archeiaEapTab = tab =>
                {
                    tab.OpenComponent<ArcheiaEapList>(0);
                    tab.AddAttribute(1, "YpologismosMisthodosiasId", Model.Id);
                    tab.CloseComponent();
                };

                RenderFragment archeiaApdTab = tab =>
                {
                    tab.OpenComponent<ArcheiaApdList>(0);
                    tab.AddAttribute(1, "YpologismosMisthodosiasId", Model.Id);
                    tab.CloseComponent();
                };

                RenderFragment sygkrisiTab = tab =>
                {
                    tab.OpenComponent<SygkrisiMisthodosiasApoErgazomeno>(0);
                    tab.AddAttribute(1, "SelectedYpologismosMisthodosiasIdForSygkrisi", Model.Id);
                    tab.CloseComponent();
                };

                // The strip fragment lists the tabs in display order. The retroactive and
                // attendance tabs are conditional and the others are always present.
                RenderFragment tabs = strip =>
                {
                    // RenderTab emits one TabStripTab. The caller's sequence identifies the tab,
                    // while sequences 20 and 21 are reused inside each tab component.
                    void RenderTab(int sequence, string title, RenderFragment content)
                    {
                        strip.OpenComponent<TabStripTab>(sequence);
                        strip.AddAttribute(20, "Title", title);
                        strip.AddAttribute(21, "ChildContent", content);
                        strip.CloseComponent();
                    }

                    RenderTab(0, "Εργαζόμενοι", ergazomenoiTab);
                    RenderTab(1, "Εξαιρούμενοι Εργαζόμενοι", eksairoumenoiTab);
                    // The retroactive-payments tab follows Model.PliromiAnadromikon, which can
                    // only be changed while the record is new.
                    if (Model.PliromiAnadromikon)
                    {
                        RenderTab(2, "Αναδρομικά προς πληρωμή", anadromikaTab);
                    }
                    // The attendance tab requires the attendance module status to be Active. The
                    // null-conditional chain means a missing state service, activation status or
                    // module status just omits the tab.
                    if (appStateSrv?.HrisAppActivationStatus?.ParousiologioModuleStatus?.Status == ConsoleAppStatus.Active)
                    {
                        RenderTab(3, "Παρουσιολόγια", parousiologiaTab);
                    }
                    RenderTab(4, "Αρχεία ΕΑΠ", archeiaEapTab);
                    RenderTab(5, "Αρχεία ΑΠΔ", archeiaApdTab);
                    RenderTab(6, "Σύγκριση", sygkrisiTab);
                };

                builder.OpenElement(300, "section");
                builder.OpenElement(301, "div");
                builder.AddAttribute(302, "class", "card");
                builder.OpenElement(303, "div");
                builder.AddAttribute(304, "class", "card-body");
                builder.OpenComponent<TelerikTabStrip>(305);
                builder.AddAttribute(306, "ChildContent", tabs);
                // The tab strip instance is stored in TabStrip when it renders.
                builder.AddComponentReferenceCapture(307, component => TabStrip = (TelerikTabStrip)component);
                builder.CloseComponent();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }

            // Renders the add-retroactive-payments modal at 90% of width and height. It is visible
            // while IsAddModalOpen is true, and its content is an AnadromikaList in selection mode
            // that saves through OnAnadromikaProsPliromiSaveClicked.
            void RenderAnadromikaModal()
            {
                RenderFragment modalContent = content =>
                {
                    content.OpenComponent<AnadromikaList>(0);
                    // Here Model.Id goes into the AnadromikaProsPliromi parameter, unlike the tab,
                    // which uses YpologismosMisthodosiasId. HasErgazomenous is passed through as
                    // well.
                    content.AddAttribute(1, "AnadromikaProsPliromi", Model.Id);
                    content.AddAttribute(2, "HasErgazomenous", HasErgazomenous);
                    content.AddAttribute(3, "OnApothikeusiAnadromikonClicked", EventCallback.Factory.Create<IEnumerable<AnadromikoListDto>>(this, async (IEnumerable<AnadromikoListDto> toSave) =>
                    {
                        await OnAnadromikaProsPliromiSaveClicked(toSave);
                    }));
                    content.CloseComponent();
                };

                builder.OpenComponent<Modal>(400);
                builder.AddAttribute(401, "FixedWidth", "90%");
                builder.AddAttribute(402, "FixedHeight", "90%");
                builder.AddAttribute(403, "Title", "Προσθήκη Αναδρομικών στον Υπολογισμό");
                builder.AddAttribute(404, "IsOpen", IsAddModalOpen);
                // Closing the modal only clears IsAddModalOpen. Anything saved has already been
                // handled by the save callback.
                builder.AddAttribute(405, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => IsAddModalOpen = false));
                builder.AddAttribute(406, "ChildContent", modalContent);
                builder.CloseComponent();
            }

            // Shared renderer for a ConfirmationDialog. ConfirmText and Content are added only
            // when non-null, so an omitted one keeps the dialog's own default for that parameter.
            void RenderConfirmationDialog(int sequence, Func<Task> onConfirm, bool visible, Action onCancel, string confirmText, string confirmTitle, RenderFragment content)
            {
                builder.OpenComponent<ConfirmationDialog>(sequence);
                builder.AddAttribute(420, "OnConfirm", EventCallback.Factory.Create(this, onConfirm));
                builder.AddAttribute(421, "Visible", visible);
                builder.AddAttribute(422, "OnCancel", EventCallback.Factory.Create(this, onCancel));
                if (confirmText != null) { builder.AddAttribute(423, "ConfirmText", confirmText); }
                builder.AddAttribute(424, "ConfirmTitle", confirmTitle);
                if (content != null) { builder.AddAttribute(425, "Content", content); }
                builder.CloseComponent();
            }

            void RenderConfirmationDialogs()
            {
                const string confirmText = "Είστε σίγουροι πως θέλετε να συνεχίσετε;";

                // Start calculation confirms with true and clears its flag only after
                // OnYpologismosClicked completes. If the call throws, the dialog flag stays set.
                RenderConfirmationDialog(410,
                    async () => { await OnYpologismosClicked(true); IsConfirmDialogOpen_Ypologismos = false; },
                    IsConfirmDialogOpen_Ypologismos,
                    () => IsConfirmDialogOpen_Ypologismos = false,
                    confirmText,
                    "Επιβεβαίωση Υπολογισμού",
                    null);

                // Calculate-incomplete calls OnYpologismosClicked with false, the only dialog that
                // does, and clears its own flag once the call completes.
                RenderConfirmationDialog(411,
                    async () => { await OnYpologismosClicked(false); IsConfirmDialogOpen_YpologismosMiOlokliromenon = false; },
                    IsConfirmDialogOpen_YpologismosMiOlokliromenon,
                    () => IsConfirmDialogOpen_YpologismosMiOlokliromenon = false,
                    confirmText,
                    "Επιβεβαίωση Υπολογισμού Μη Ολοκληρωμένων",
                    null);

                // The recalculate-all dialog uses this custom body instead of the shared confirm
                // text. The body warns that starting the calculation deletes all employee data.
                RenderFragment epanaYpologismosContent = content =>
                {
                    content.AddMarkupContent(0, "<p class=\"fw-bold\">Με την έναρξη του υπολογισμού θα διαγραφούν όλα δεδομένα των εργαζομένων.</p>");
                    content.AddMarkupContent(1, "<p>Είστε σίγουροι πως θέλετε να συνεχίσετε;</p>");
                };

                // Recalculate-all confirms with true, the same call as the first dialog, and
                // passes null confirmText so only the custom content is shown.
                RenderConfirmationDialog(412,
                    async () => { await OnYpologismosClicked(true); IsConfirmDialogOpen_EpanaYpologismos = false; },
                    IsConfirmDialogOpen_EpanaYpologismos,
                    () => IsConfirmDialogOpen_EpanaYpologismos = false,
                    null,
                    "Επιβεβαίωση Επαναϋπολογισμού",
                    epanaYpologismosContent);
            }
        }
    }
}

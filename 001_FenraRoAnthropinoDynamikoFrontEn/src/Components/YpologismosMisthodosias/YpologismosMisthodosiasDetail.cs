/*
 * Builds the render trees for a payroll-run detail component: its title, the entries of its action
 * and report menus, and a strip of tabs that shows the run's employees, excluded employees,
 * retroactive payments, attendance data, export files and a comparison view. All of this reads
 * from `Model` and a few other members of the class, such as the progress object and the
 * module-activation state, so each re-render reflects whatever those hold at that moment. The
 * one-line setters and handlers connect child inputs and buttons back to `Model`, to selection
 * lists and to dialog flags. References to child lists are captured while the tabs render, so
 * other code can reach them only after a render has run.
 */
using System;
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.Activation;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Anadromika;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Apd;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Eap;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Parousiologio;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias
{
    public partial class YpologismosMisthodosiasDetail : ComponentBase, IAsyncDisposable
    {
        /// <summary>
        /// Starts as an empty list, so callers can add to it or enumerate it without a null check.
        /// </summary>
        public List<YpologismosMisthodosiasErgazomenosListDto> ChangedErgazomenoi { get; set; } = new List<YpologismosMisthodosiasErgazomenosListDto>();

        /// <summary>
        /// Both filter objects start as new instances rather than null, so their properties can be
        /// read before anything assigns them.
        /// </summary>
        public OrganogrammaFiltersDto OrganogrammaFilters { get; set; } = new OrganogrammaFiltersDto();

        public OrganogrammaFiltersDto OrganogrammaListFilters { get; set; } = new OrganogrammaFiltersDto();

        private void RenderTitle(RenderTreeBuilder builder)
        {
            // Produces a fixed prefix followed by `Model.AA`; sequence numbers 0 and 1 are
            // constant, so Blazor's diff updates only the text when `AA` changes.
            builder.AddMarkupContent(0, "ΥΜ: ");
            builder.AddContent(1, Model.AA);
        }

        /// <summary>
        /// Returns a fragment rather than rendering directly, so each menu entry is built lazily
        /// when the menu renders it; an invisible item produces no markup at all.
        /// </summary>
        private RenderFragment RenderActionMenuItem(ActionMenuItem item) => builder =>
        {
            if (item.IsVisible)
            {
                builder.OpenElement(0, "button");
                builder.AddAttribute(1, "type", "button");
                // The extra padding class is added only for items that carry a sub-list; for
                // example, a null `SubSectionList` gives "...text-primary  text-left w-100" with
                // no "p-1", and a non-null one inserts "p-1" between them.
                builder.AddAttribute(2, "class", "btn btn-outline-light btn-sm mb-0 text-primary " + (item.SubSectionList != null ? "p-1" : "") + " text-left w-100");
                builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, item.OnItemClicked));
                // For items with a sub-list, the click's default action is suppressed and the
                // event stops at this button, so enclosing elements do not receive it; plain items
                // let the click propagate.
                builder.AddEventPreventDefaultAttribute(4, "onclick", item.SubSectionList != null);
                builder.AddEventStopPropagationAttribute(5, "onclick", item.SubSectionList != null);
                builder.OpenElement(6, "i");
                builder.AddAttribute(7, "class", item.IconClass);
                builder.CloseElement();
                builder.AddContent(8, " ");
                builder.AddContent(9, item.Section);
                builder.CloseElement();
            }
        };

        private RenderFragment RenderReportMenuItem(ReportMenuItem item) => builder =>
        {
            // Chooses between two forms of entry: a button that runs the item's callback, or, when
            // no callback is set, a link to `item.Page` opened in a new browser tab.
            if (item.OnItemClicked != null)
            {
                builder.OpenElement(0, "button");
                builder.AddAttribute(1, "type", "button");
                builder.AddAttribute(2, "class", "btn btn-outline-light btn-sm mb-0 text-primary " + (item.SubSectionList != null ? "p-1" : "") + " text-left w-100");
                // The lambda passes the item itself back to its own callback, so one shared
                // handler can tell which report was chosen.
                builder.AddAttribute(3, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => item.OnItemClicked(item)));
                builder.AddEventPreventDefaultAttribute(4, "onclick", item.SubSectionList != null);
                builder.AddEventStopPropagationAttribute(5, "onclick", item.SubSectionList != null);
                builder.AddMarkupContent(6, "<i class=\"fas fa-print\"></i> ");
                builder.AddContent(7, item.Section);
                builder.CloseElement();
            }
            else
            {
                // The link branch uses sequence numbers 8–13, distinct from the button branch's
                // 0–7, so Blazor's diff treats the two forms as different frames instead of trying
                // to morph a button into an anchor.
                builder.OpenElement(8, "a");
                builder.AddAttribute(9, "href", item.Page);
                builder.AddAttribute(10, "class", "btn btn-outline-light btn-sm mb-0 text-primary " + (item.SubSectionList != null ? "p-1" : "") + " text-left w-100");
                builder.AddAttribute(11, "target", "_blank");
                builder.AddMarkupContent(12, "<i class=\"fas fa-print\"></i> ");
                builder.AddContent(13, item.Section);
                builder.CloseElement();
            }
        };

        /// <summary>
        /// These setters are the write side of the form's bindings: each copies the new value
        /// straight into `Model` or into a selection list, with no validation or conversion here.
        /// </summary>
        private void SetPerigrafi(string value) => Model.Perigrafi = value;

        private void SetEidosMisthodosiasId(int value) => Model.EidosMisthodosiasId = value;

        private void SetEtos(int value) => Model.Etos = value;

        private void SetMinas(int? value) => Model.Minas = value;

        private void SetPliromiAnadromikon(bool value) => Model.PliromiAnadromikon = value;

        private void SetEinaiMplokarismenosAutomatosYpologismos(bool value) => Model.EinaiMplokarismenosAutomatosYpologismos = value;

        private void SetImerominiaApo(DateTime value) => Model.ImerominiaApo = value;

        private void SetImerominiaEos(DateTime value) => Model.ImerominiaEos = value;

        /// <summary>
        /// Forwards the change notification for the date field, separately from
        /// `SetImerominiaPouPaeiApd`, which only stores the value.
        /// </summary>
        private void HandleImerominiaPouPaeiApdChanged() => OnImerominiaPouPaeiApdChanged();

        private void SetImerominiaPouPaeiApd(DateTime? value) => Model.ImerominiaPouPaeiApd = value;

        private void HandleImerominiaEkatharisisFmyChanged() => OnImerominiaEkatharisisFmyChanged();

        private void SetImerominiaEkatharisisFmy(DateTime? value) => Model.ImerominiaEkatharisisFmy = value;

        /// <summary>
        /// Replaces the whole selection list instead of merging, so the list holds exactly what the
        /// multi-select last reported.
        /// </summary>
        private void SetSelectedOmadesMisthodosias(List<int> value) => SelectedOmadesMisthodosias = value;

        private void SetSelectedEidiSymvasis(List<int> value) => SelectedEidiSymvasis = value;

        private void SetSelectedEidiErgazomenou(List<int> value) => SelectedEidiErgazomenou = value;

        private void SetSelectedEidiApascholisis(List<int> value) => SelectedEidiApascholisis = value;

        private void SetScholia(string value) => Model.Scholia = value;

        /// <summary>
        /// Each opener only sets its dialog flag to true and ignores the mouse arguments; nothing
        /// in these methods sets the flags back to false.
        /// </summary>
        private void OpenConfirmDialogYpologismos(MouseEventArgs args) => IsConfirmDialogOpen_Ypologismos = true;

        private void OpenConfirmDialogYpologismosMiOlokliromenon(MouseEventArgs args) => IsConfirmDialogOpen_YpologismosMiOlokliromenon = true;

        private void OpenConfirmDialogEpanaYpologismos(MouseEventArgs args) => IsConfirmDialogOpen_EpanaYpologismos = true;

        /// <summary>
        /// The outer tabs use increasing fixed sequence numbers (0, 3, 6, 9, 12, 15, 18) even
        /// around the conditional tabs, so when a conditional tab appears or disappears the diff
        /// can still match the tabs after it.
        /// </summary>
        private void RenderTabs(RenderTreeBuilder builder)
        {
            builder.OpenComponent<TabStripTab>(0);
            builder.AddAttribute(1, "Title", "Εργαζόμενοι");
            builder.AddAttribute(2, "ChildContent", (RenderFragment)(tabBuilder =>
            {
                tabBuilder.OpenElement(0, "section");
                tabBuilder.OpenElement(1, "div");
                // The progress bar appears only while a progress object exists and the run is in
                // the calculating state; if a progress object exists in any other state, neither
                // the bar nor the employee list below is rendered.
                if (YpologismosProgress != null && Model.Katastasi == KatastasiYpologismouMisthodosias.SeYpologismo)
                {
                    tabBuilder.OpenElement(2, "div");
                    tabBuilder.AddAttribute(3, "class", "m-2");
                    tabBuilder.OpenComponent<TaldevelProgressBar>(4);
                    tabBuilder.AddAttribute(5, "Value", ProgressBarValue);
                    tabBuilder.AddAttribute(6, "HasFinished", YpologismosProgress.YpologismosCompleted);
                    tabBuilder.AddAttribute(7, "HasError", YpologismosProgress.HasStoppingError);
                    tabBuilder.AddAttribute(8, "HeaderTemplate", (RenderFragment)(headerBuilder =>
                    {
                        headerBuilder.AddMarkupContent(0, "Υπολογισμός Μισθοδοσίας");
                    }));
                    tabBuilder.AddAttribute(9, "InfoTemplate", (RenderFragment)(infoBuilder =>
                    {
                        infoBuilder.AddMarkupContent(0, "<span style=\"font-weight:normal\">Έχουν υπολογισθεί </span>");
                        infoBuilder.OpenElement(1, "span");
                        infoBuilder.AddAttribute(2, "style", "font-weight:bold");
                        infoBuilder.AddContent(3, YpologismosProgress.YpologismenoiErgazomenoi);
                        infoBuilder.CloseElement();
                        infoBuilder.AddMarkupContent(4, "<span style=\"font-weight:normal\"> από </span>");
                        infoBuilder.OpenElement(5, "span");
                        infoBuilder.AddAttribute(6, "style", "font-weight:bold");
                        infoBuilder.AddContent(7, YpologismosProgress.SynoloErgazomenon);
                        infoBuilder.CloseElement();
                        // The remaining-time span is shown when either part is positive; for
                        // example, 0 minutes and 30 seconds shows it, while 0 and 0 hides it.
                        if (YpologismosProgress.YpoloipomenosXronosLepta > 0 || YpologismosProgress.YpoloipomenosXronosDeuterolepta > 0)
                        {
                            infoBuilder.OpenElement(8, "span");
                            infoBuilder.AddAttribute(9, "class", "ml-2");
                            infoBuilder.AddMarkupContent(10, "Χρόνος που απομένει: Λεπτά: ");
                            infoBuilder.AddContent(11, YpologismosProgress.YpoloipomenosXronosLepta);
                            infoBuilder.AddMarkupContent(12, " Δευτερόλεπτα: ");
                            infoBuilder.AddContent(13, YpologismosProgress.YpoloipomenosXronosDeuterolepta);
                            infoBuilder.CloseElement();
                        }
                    }));
                    tabBuilder.AddAttribute(10, "ErrorTemplate", (RenderFragment)(errorBuilder =>
                    {
                        errorBuilder.AddContent(0, YpologismosProgress.StoppingError);
                    }));
                    tabBuilder.CloseComponent();
                    tabBuilder.CloseElement();
                }
                // The employee list needs a saved run (`Id` above 0) and no progress object, so it
                // stays hidden both for a new run and while a calculation is being tracked.
                if (Model.Id > 0 && YpologismosProgress == null)
                {
                    tabBuilder.OpenComponent<YMErgazomenoiList<YpologismosMisthodosiasErgazomenosListDto>>(11);
                    tabBuilder.AddAttribute(12, "Mode", YpologismosMisthodosiasErgazomenoiListMode.Ergazomenoi);
                    tabBuilder.AddAttribute(13, "Katastasi", (KatastasiYpologismouMisthodosias?)Model.Katastasi);
                    tabBuilder.AddAttribute(14, "YpologismosMisthodosiasId", (int?)Model.Id);
                    tabBuilder.AddAttribute(15, "IsExcelExportEnabled", true);
                    // Closing the per-employee calculation modal inside the list calls back into
                    // this component's `OnYpologismosErgazomenouModalClosed`.
                    tabBuilder.AddAttribute(16, "ModalYpologismosErgazomenouClosed", EventCallback.Factory.Create(this, OnYpologismosErgazomenouModalClosed));
                    // Stores the rendered list instance in `ErgazomenoiListComponent`; the field
                    // is assigned only after this render has run, and it is reassigned whenever
                    // the list is re-created.
                    tabBuilder.AddComponentReferenceCapture(17, value => ErgazomenoiListComponent = (YMErgazomenoiList<YpologismosMisthodosiasErgazomenosListDto>)value);
                    tabBuilder.CloseComponent();
                }
                tabBuilder.CloseElement();
                tabBuilder.CloseElement();
            }));
            builder.CloseComponent();

            builder.OpenComponent<TabStripTab>(3);
            builder.AddAttribute(4, "Title", "Εξαιρούμενοι Εργαζόμενοι");
            builder.AddAttribute(5, "ChildContent", (RenderFragment)(tabBuilder =>
            {
                if (Model.Id > 0)
                {
                    // Both the saved-run check and a non-null `YpologismosMisthodosiasId` must
                    // hold; the child then receives the whole `Model`, not just its id.
                    if (YpologismosMisthodosiasId is not null)
                    {
                        tabBuilder.OpenComponent<YpologismosMisthodosiasEksairoumenoiErgazomenoiList>(0);
                        tabBuilder.AddAttribute(1, "YpologismosMisthodosiasDto", Model);
                        tabBuilder.CloseComponent();
                    }
                }
            }));
            builder.CloseComponent();

            // The retroactive-payments tab exists only while the run's `PliromiAnadromikon` flag
            // is set, so clearing that setter's value removes the tab and its captured reference
            // stops being refreshed.
            if (Model.PliromiAnadromikon)
            {
                builder.OpenComponent<TabStripTab>(6);
                builder.AddAttribute(7, "Title", "Αναδρομικά προς πληρωμή");
                builder.AddAttribute(8, "ChildContent", (RenderFragment)(tabBuilder =>
                {
                    tabBuilder.OpenComponent<AnadromikaList>(0);
                    tabBuilder.AddAttribute(1, "YpologismosMisthodosiasId", (int?)Model.Id);
                    // The list's add button only sets `IsAddModalOpen`; the delete callback hands
                    // the selected rows to `OnAnadromikaProsPliromiDeleteClicked` and awaits it.
                    tabBuilder.AddAttribute(2, "OnOpenModalClicked", EventCallback.Factory.Create(this, () => IsAddModalOpen = true));
                    tabBuilder.AddAttribute(3, "OnDeleteAnadromikoClicked", EventCallback.Factory.Create<IEnumerable<AnadromikoListDto>>(this, async (IEnumerable<AnadromikoListDto> toDelete) => await OnAnadromikaProsPliromiDeleteClicked(toDelete)));
                    tabBuilder.AddComponentReferenceCapture(4, value => AnadromikaListRef = (AnadromikaList)value);
                    tabBuilder.CloseComponent();
                }));
                builder.CloseComponent();
            }

            // The property pattern is true only when `appStateSrv`, `HrisAppActivationStatus` and
            // `ParousiologioModuleStatus` are all non-null and the status is `Active`; any null
            // along the chain simply hides the tab rather than throwing.
            if (appStateSrv is { HrisAppActivationStatus.ParousiologioModuleStatus.Status: ConsoleAppStatus.Active })
            {
                builder.OpenComponent<TabStripTab>(9);
                builder.AddAttribute(10, "Title", "Παρουσιολόγια");
                builder.AddAttribute(11, "ChildContent", (RenderFragment)(tabBuilder =>
                {
                    // When the payroll type allows no attendance data, a danger alert shows, with
                    // a link that opens that type's settings in a new tab; for example,
                    // `EidosMisthodosiasId` 7 links to /Diaxeirisi/EidosMisthodosias/7.
                    if (Model.DedomenaParousiologiouPouMporeiNaXrisimopoiisei == ParousiologioEidosDedomenon.Tipota)
                    {
                        tabBuilder.OpenElement(0, "div");
                        tabBuilder.AddAttribute(1, "class", "alert alert-danger w-50");
                        tabBuilder.OpenElement(2, "p");
                        tabBuilder.AddMarkupContent(3, "Δεν έχετε επιλεγμένα Δεδομένα Παρουσιολογίου που μπορούν να χρησιμοποιηθούν στο Είδος Μισθοδοσίας ");
                        tabBuilder.AddContent(4, Model.EidosMisthodosiasPerigrafi);
                        tabBuilder.CloseElement();
                        tabBuilder.OpenElement(5, "a");
                        tabBuilder.AddAttribute(6, "target", "_blank");
                        tabBuilder.AddAttribute(7, "href", $"/Diaxeirisi/EidosMisthodosias/{Model.EidosMisthodosiasId}");
                        tabBuilder.AddMarkupContent(8, "Σχετική ρύθμιση στο Είδος Μισθοδοσίας");
                        tabBuilder.CloseElement();
                        tabBuilder.CloseElement();
                    }
                    else
                    {
                        tabBuilder.OpenElement(9, "div");
                        tabBuilder.AddAttribute(10, "class", "alert alert-info w-50");
                        tabBuilder.AddMarkupContent(11, "Δεδομένα Παρουσιολογίου που μπορούν να χρησιμοποιηθούν: ");
                        // Otherwise the allowed data kinds, a flags value, are turned into
                        // readable text by `EnumHelper.GetFlagDescription`.
                        tabBuilder.AddContent(12, EnumHelper.GetFlagDescription(Model.DedomenaParousiologiouPouMporeiNaXrisimopoiisei));
                        tabBuilder.CloseElement();
                    }
                    // The attendance list renders after either alert, so it appears even when no
                    // attendance data may be used.
                    tabBuilder.OpenComponent<ParousiologiaProsXrisiList>(13);
                    tabBuilder.AddAttribute(14, "YpologismosMisthodosiasId", (int?)Model.Id);
                    tabBuilder.CloseComponent();
                }));
                builder.CloseComponent();
            }

            builder.OpenComponent<TabStripTab>(12);
            builder.AddAttribute(13, "Title", "Αρχεία ΕΑΠ");
            builder.AddAttribute(14, "ChildContent", (RenderFragment)(tabBuilder =>
            {
                // The three remaining tabs are always rendered and pass `Model.Id` even for an
                // unsaved run, so each child list must cope with an id of 0.
                tabBuilder.OpenComponent<ArcheiaEapList>(0);
                tabBuilder.AddAttribute(1, "YpologismosMisthodosiasId", (int?)Model.Id);
                tabBuilder.CloseComponent();
            }));
            builder.CloseComponent();

            builder.OpenComponent<TabStripTab>(15);
            builder.AddAttribute(16, "Title", "Αρχεία ΑΠΔ");
            builder.AddAttribute(17, "ChildContent", (RenderFragment)(tabBuilder =>
            {
                tabBuilder.OpenComponent<ArcheiaApdList>(0);
                tabBuilder.AddAttribute(1, "YpologismosMisthodosiasId", (int?)Model.Id);
                tabBuilder.CloseComponent();
            }));
            builder.CloseComponent();

            builder.OpenComponent<TabStripTab>(18);
            builder.AddAttribute(19, "Title", "Σύγκριση");
            builder.AddAttribute(20, "ChildContent", (RenderFragment)(tabBuilder =>
            {
                tabBuilder.OpenComponent<SygkrisiMisthodosiasApoErgazomeno>(0);
                tabBuilder.AddAttribute(1, "SelectedYpologismosMisthodosiasIdForSygkrisi", (int?)Model.Id);
                tabBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }
    }
}

/*
 * Shows and edits one worker's DAYK records for a single year and month, either as a new entry or
 * loaded from DaykHttpService. OnInitializedAsync chooses the mode: when Etos and Minas are both 0
 * it builds one blank item in create mode, otherwise it loads the grouped records for that period.
 * The render methods build a tab strip by hand: an editing form for the item flagged PaeiDayk and
 * a comparison tab hosting DaykSygkrisiStoixeion, with a shared confirmation dialog for deletes.
 * Saves and deletes go back through the service, reload the model, and report to the parent
 * through OnStateChanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Dayk;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Authorization;
using Microsoft.AspNetCore.Components.Forms;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Dayk
{
    [Layout(typeof(LayoutChooser))]
    public class DaykEggrafiDetail : ComponentBase
    {
        [Parameter] public int DaykErgazomenosId { get; set; }
        [Parameter] public int Etos { get; set; }
        [Parameter] public int Minas { get; set; }
        [Parameter] public SubsetRequestIndex SubsetRequestIndex { get; set;}
        /// <summary>
        /// Invoked with true when the load returns null or the last remaining item is deleted, and
        /// with false after a successful save.
        /// </summary>
        [Parameter] public EventCallback<bool> OnStateChanged { get; set; }


        [Inject]
        private DaykHttpService DaykHttpService { get; set; }
        /// <summary>
        /// Starts as an empty, non-null object and is replaced by server results, which may be
        /// null; BuildRenderTree checks for that.
        /// </summary>
        public DaykErgazomenosEggrafiGroupedDto Model { get; set; } = new DaykErgazomenosEggrafiGroupedDto();
        /// <summary>
        /// Set by the reference capture in RenderSygkrisiTab, so it is only assigned once the
        /// comparison tab has been rendered.
        /// </summary>
        private DaykSygkrisiStoixeion DaykSygkrisiStoixeionComp;
        private int ActiveTabIndex { get; set; }
        /// <summary>
        /// Only the Month part is used when saving; in create mode it starts at the current month.
        /// </summary>
        private DateTime DateMonth { get; set; } = DateTime.Now;
        /// <summary>
        /// Only the Year part is used when saving; in create mode it starts at the current year.
        /// </summary>
        private DateTime DateYear { get; set; } = DateTime.Now;
        /// <summary>
        /// True while the single unsaved item is being entered; it enables the date pickers and
        /// hides the delete button.
        /// </summary>
        private bool IsCreateMode { get; set; }
        /// <summary>
        /// A non-null value means a delete is waiting for confirmation; it drives the dialog's
        /// Visible attribute.
        /// </summary>
        private int? IdToDelete { get; set; }

        protected override async Task OnInitializedAsync()
        {
            // Both parameters at 0 select create mode, with one new item already flagged PaeiDayk
            // so that the form tab is the one shown.
            if (Etos == 0 && Minas == 0)
            {
                Model.Items = new List<DaykErgazomenosEggrafiDto>()
                {
                    new DaykErgazomenosEggrafiDto()
                    {
                        PaeiDayk = true,
                        DaykErgazomenosId = DaykErgazomenosId
                    }
                };
                IsCreateMode = true;
            }
            else
            {
                var rslt = await DaykHttpService.GetDaykErgazomenosEggrafesByIdAsync(DaykErgazomenosId, Etos, Minas);
                if (rslt == null)
                {
                    // The null result is still assigned to Model below, so the tab strip is
                    // skipped on render and only the dialog remains.
                    await OnStateChanged.InvokeAsync(true); ;
                }
                Model = rslt;
                // Year 1 and day 1 only make the value valid; for example, Minas 3 gives a value
                // whose Month of 3 is all that OnSaveClicked reads.
                DateMonth = new DateTime(day: 1, year: 1, month: Minas);
                // Month and day are fixed at 1 because only the Year is read later.
                DateYear = new DateTime(day: 1, year: Etos, month: 1);
            }
            // Forces a re-render, so a reload started through OnInitializedPublic also refreshes
            // the view.
            StateHasChanged();
        }

        /// <summary>
        /// Lets a parent holding a reference to this component rerun the load or create setup with
        /// the current parameters.
        /// </summary>
        public async Task OnInitializedPublic()
        {
            await OnInitializedAsync();
        }

        private async Task OnSaveClicked()
        {
            bool rslt = false;
            // Stamps the picker period onto every item; in edit mode the pickers are disabled, so
            // these stay equal to the loaded Etos and Minas.
            Model.Items.ForEach(e => e.Etos = DateYear.Year);
            Model.Items.ForEach(e => e.Minas = DateMonth.Month);
            if (IsCreateMode)
            {
                // Create mode only ever holds the single item built in OnInitializedAsync.
                var item = Model.Items.FirstOrDefault(); 
                rslt = await DaykHttpService.CreateDaykErgazomenosEggrafesAsync(item);
                if (rslt)
                {
                    // Reloads using the period chosen in the pickers, because the Etos and Minas
                    // parameters are still 0 in create mode.
                    var value = await DaykHttpService.GetDaykErgazomenosEggrafesByIdAsync(DaykErgazomenosId, DateYear.Year, DateMonth.Month);
                    Model = value;

                    // With one item, RenderTabs shows exactly one tab, so the index is reset to 0
                    // in case it pointed at a tab that no longer exists.
                    if (Model.Items.Count == 1)
                    {
                        ActiveTabIndex = 0;
                    }

                    IsCreateMode = false;
                }

            }
            else
            {
                // Edit mode sends the whole list, including values typed into the form, because
                // the inputs write straight into these item objects.
                rslt = await DaykHttpService.UpdateDaykErgazomenosEggrafesAsync(Model.Items);
            }

            if (rslt)
            {
                await OnStateChanged.InvokeAsync(false);
            }

            StateHasChanged();
        }

        /// <summary>
        /// Runs when the confirmation dialog is confirmed, using the id set either by the form's
        /// delete button or by the comparison component.
        /// </summary>
        private async Task DeleteRow()
        {
            if (IdToDelete.HasValue)
            {
                await DaykHttpService.DeleteDaykErgazomenosEggrafesAsync(IdToDelete.Value);

                // The count is read before the reload, so it is the count from before the delete:
                // above 1 means items remain to show, otherwise the record is gone and the parent
                // is told with true.
                if (Model.Items.Count > 1)
                {
                    var value = await DaykHttpService.GetDaykErgazomenosEggrafesByIdAsync(DaykErgazomenosId, DateYear.Year, DateMonth.Month);
                    Model = value;
                    // As in OnSaveClicked, a single remaining item leaves only one tab, so index 0
                    // is the only valid choice.
                    if (Model.Items.Count == 1)
                    {
                        ActiveTabIndex = 0;
                    }

                    // Asks the captured comparison component to refresh along with this one.
                    DaykSygkrisiStoixeionComp.PubStateHasChanged();
                    StateHasChanged();
                }
                else
                {
                    await OnStateChanged.InvokeAsync(true);
                }
            }
            // Clearing the id hides the dialog whether or not a delete ran.
            IdToDelete = null;
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Guards against a null load result; the confirmation dialog below is still rendered
            // so that its state survives.
            if (Model != null && Model.Items != null)
            {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", "card-body");
                builder.OpenComponent<TelerikTabStrip>(2);
                builder.AddAttribute(3, "ActiveTabIndex", ActiveTabIndex);
                // Keeps ActiveTabIndex in sync when the user switches tabs, so the resets in save
                // and delete work on the current value.
                builder.AddAttribute(4, "ActiveTabIndexChanged", EventCallback.Factory.Create<int>(this, value => ActiveTabIndex = value));
                builder.AddAttribute(5, "ChildContent", (RenderFragment)RenderTabs);
                builder.CloseComponent();
                builder.CloseElement();
            }

            builder.OpenComponent<ConfirmationDialog>(6);
            builder.AddAttribute(7, "OnConfirm", EventCallback.Factory.Create(this, new Func<Task>(DeleteRow)));
            builder.AddAttribute(8, "Visible", IdToDelete.HasValue);
            // Cancelling clears the pending id, which hides the dialog again.
            builder.AddAttribute(9, "OnCancel", EventCallback.Factory.Create(this, (object _) => IdToDelete = null));
            builder.AddAttribute(10, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε την Εγγραφή ΔΑΥΚ;");
            builder.AddAttribute(11, "ConfirmTitle", "Επιβεβαίωση Διαγραφής");
            builder.CloseComponent();
        }

        private void RenderTabs(RenderTreeBuilder builder)
        {
            // The form tab exists only when some item is flagged PaeiDayk, which is what lets
            // RenderPaeiDaykTab assume that such an item exists.
            if (Model.Items.Any(x => x.PaeiDayk))
            {
                builder.OpenComponent<TabStripTab>(0);
                builder.AddAttribute(1, "Title", "Εγγραφή που πάει ΔΑΥΚ");
                builder.AddAttribute(2, "ChildContent", (RenderFragment)RenderPaeiDaykTab);
                builder.CloseComponent();
            }

            // The comparison tab appears when there is more than one item or no item is flagged.
            // For example, one flagged item gives only the form tab, two items with one flagged
            // give both tabs, and one unflagged item gives only the comparison tab.
            if (Model.Items.Count > 1 || !Model.Items.Any(x => x.PaeiDayk))
            {
                // The sequence starts at 3 rather than reusing 0, so the renderer tells the two
                // tabs apart when only one of them is present.
                builder.OpenComponent<TabStripTab>(3);
                builder.AddAttribute(4, "Title", "Σύγκριση");
                builder.AddAttribute(5, "ChildContent", (RenderFragment)RenderSygkrisiTab);
                builder.CloseComponent();
            }
        }

        private void RenderSygkrisiTab(RenderTreeBuilder builder)
        {
            builder.OpenComponent<DaykSygkrisiStoixeion>(0);
            builder.AddAttribute(1, "Items", Model.Items);
            // The child reports an id here, which opens the confirmation dialog; the row is
            // deleted only after the user confirms.
            builder.AddAttribute(2, "OnDeleteItemClicked", EventCallback.Factory.Create<int>(this, x => IdToDelete = x));
            // Saving from the comparison tab goes through the same OnSaveClicked, which in edit
            // mode sends every item.
            builder.AddAttribute(3, "OnSaveItemsClicked", EventCallback.Factory.Create(this, new Func<Task>(OnSaveClicked)));
            builder.AddComponentReferenceCapture(4, value => DaykSygkrisiStoixeionComp = (DaykSygkrisiStoixeion)value);
            builder.CloseComponent();
        }

        private void RenderPaeiDaykTab(RenderTreeBuilder builder)
        {
            // Not null here because this tab is only added when an item is flagged PaeiDayk; if
            // several are flagged, only the first is edited.
            var itemPaeiDayk = Model.Items.FirstOrDefault(x => x.PaeiDayk);

            // Messages in Sfalmata are shown as a warning above the form.
            if (!string.IsNullOrEmpty(itemPaeiDayk.Sfalmata))
            {
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", "alert alert-warning");
                builder.AddContent(2, itemPaeiDayk.Sfalmata);
                builder.CloseElement();
            }

            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "row form-group mb-2");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "col-md-3");
            builder.AddMarkupContent(7, "<label class=\"mb-1\">Πηγή</label>\r\n");
            builder.OpenElement(8, "span");
            builder.AddAttribute(9, "class", "form-control k-disabled");
            // The source is shown read-only through its enum description and cannot be edited.
            builder.AddContent(10, EnumHelper.GetDescription(itemPaeiDayk.Pigi));
            builder.CloseElement();
            builder.CloseElement();
            // 11 and 12 become region sequence numbers inside RenderDateField, so that helper's
            // own numbering starting at 0 does not clash with this method's.
            RenderDateField(builder, 11, "Μήνας", "MM", CalendarView.Year, DateMonth, value => DateMonth = value, () => DateMonth);
            RenderDateField(builder, 12, "Έτος", "yyyy", CalendarView.Decade, DateYear, value => DateYear = value, () => DateYear);
            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "col-md-3");
            builder.AddMarkupContent(15, "<label class=\"mb-1\">Ημέρες Ασφάλισης</label>\r\n");
            builder.OpenComponent<TelerikNumericTextBox<int>>(16);
            builder.AddAttribute(17, "Class", "w-100");
            builder.AddAttribute(18, "Step", 1);
            builder.AddAttribute(19, "Min", 0);
            // Value, ValueChanged and ValueExpression together form a two-way binding onto the
            // item object, and Min 0 keeps the day count from going negative.
            builder.AddAttribute(20, "Value", itemPaeiDayk.ImeresAsfalisis);
            builder.AddAttribute(21, "ValueChanged", EventCallback.Factory.Create<int>(this, value => itemPaeiDayk.ImeresAsfalisis = value));
            builder.AddAttribute(22, "ValueExpression", (Expression<Func<int>>)(() => itemPaeiDayk.ImeresAsfalisis));
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(23, "div");
            builder.AddAttribute(24, "class", "row form-group mb-2");
            builder.OpenElement(25, "div");
            builder.AddAttribute(26, "class", "row form-group col");
            RenderSectionHeader(builder, 27, "Κύρια Σύνταξη");
            RenderDecimalField(builder, 28, "col-md-6", "Αποδοχές", itemPaeiDayk.KiriaSintaxiApodoxes, value => itemPaeiDayk.KiriaSintaxiApodoxes = value, () => itemPaeiDayk.KiriaSintaxiApodoxes);
            RenderDecimalField(builder, 29, "col-md-6", "Εισφορές", itemPaeiDayk.KiriaSintaxiPosoEisforon, value => itemPaeiDayk.KiriaSintaxiPosoEisforon = value, () => itemPaeiDayk.KiriaSintaxiPosoEisforon);
            builder.CloseElement();
            builder.OpenElement(30, "div");
            builder.AddAttribute(31, "class", "row form-group col");
            RenderSectionHeader(builder, 32, "ΜΤΠΥ");
            RenderDecimalField(builder, 33, "col-md-6", "Αποδοχές", itemPaeiDayk.MtpyApodoxes, value => itemPaeiDayk.MtpyApodoxes = value, () => itemPaeiDayk.MtpyApodoxes);
            RenderDecimalField(builder, 34, "col-md-6", "Κρατήσεις", itemPaeiDayk.MtpyPosoEisforon, value => itemPaeiDayk.MtpyPosoEisforon = value, () => itemPaeiDayk.MtpyPosoEisforon);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(35, "div");
            builder.AddAttribute(36, "class", "row form-group mb-2");
            RenderSectionHeader(builder, 37, "Επικουρική Σύνταξη");
            RenderDecimalField(builder, 38, "col-md-4", "Αποδοχές", itemPaeiDayk.EpikourikiApodoxes, value => itemPaeiDayk.EpikourikiApodoxes = value, () => itemPaeiDayk.EpikourikiApodoxes);
            RenderDecimalField(builder, 39, "col-md-4", "Εισφορές", itemPaeiDayk.EpikourikiPosoEisforonTaktikon, value => itemPaeiDayk.EpikourikiPosoEisforonTaktikon = value, () => itemPaeiDayk.EpikourikiPosoEisforonTaktikon);
            RenderDecimalField(builder, 40, "col-md-4", "Εισφορές Πρόσθετων Αμοιβών", itemPaeiDayk.EpikourikiPosoEisforonProsthetonApodoxon, value => itemPaeiDayk.EpikourikiPosoEisforonProsthetonApodoxon = value, () => itemPaeiDayk.EpikourikiPosoEisforonProsthetonApodoxon);
            builder.CloseElement();

            builder.OpenElement(41, "div");
            builder.AddAttribute(42, "class", "row form-group mb-2");
            builder.OpenElement(43, "div");
            builder.AddAttribute(44, "class", "row form-group col");
            RenderSectionHeader(builder, 45, "Πρόνοια");
            RenderDecimalField(builder, 46, "col-md-6", "Αποδοχές", itemPaeiDayk.PronoiaApodoxes, value => itemPaeiDayk.PronoiaApodoxes = value, () => itemPaeiDayk.PronoiaApodoxes);
            RenderDecimalField(builder, 47, "col-md-6", "Εισφορές", itemPaeiDayk.EfapaxPosoEisforon, value => itemPaeiDayk.EfapaxPosoEisforon = value, () => itemPaeiDayk.EfapaxPosoEisforon);
            builder.CloseElement();
            builder.OpenElement(48, "div");
            builder.AddAttribute(49, "class", "row form-group col");
            RenderSectionHeader(builder, 50, "Λοιπά");
            RenderDecimalField(builder, 51, "col-md-6", "Βασικός μισθός", itemPaeiDayk.VasikosMisthos, value => itemPaeiDayk.VasikosMisthos = value, () => itemPaeiDayk.VasikosMisthos);
            RenderDecimalField(builder, 52, "col-md-6", "ΕΧΥ", itemPaeiDayk.Xronoepidoma, value => itemPaeiDayk.Xronoepidoma = value, () => itemPaeiDayk.Xronoepidoma);
            builder.CloseElement();
            builder.OpenElement(53, "div");
            builder.AddAttribute(54, "class", "col-md-12");
            builder.AddMarkupContent(55, "<label class=\"mb-1\">Σημειώσεις</label>\r\n");
            builder.OpenElement(56, "textarea");
            builder.AddAttribute(57, "class", "form-control w-100");
            // This is the same pattern that @bind generates: the value is written on change, and
            // SetUpdatesAttributeName tells the renderer which attribute the browser has already
            // updated.
            builder.AddAttribute(58, "value", BindConverter.FormatValue(itemPaeiDayk.Simeioseis));
            builder.AddAttribute(59, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => itemPaeiDayk.Simeioseis = value, itemPaeiDayk.Simeioseis));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(60, "div");
            builder.AddAttribute(61, "class", "row");
            builder.OpenElement(62, "div");
            builder.AddAttribute(63, "class", "col-md-12 d-flex flex-wrap align-items-center justify-content-center mt-4");
            builder.OpenElement(64, "button");
            builder.AddAttribute(65, "class", "btn btn-primary mb-0 mr-2");
            builder.AddAttribute(66, "type", "button");
            builder.AddAttribute(67, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, new Func<Task>(OnSaveClicked)));
            builder.AddMarkupContent(68, "\r\n Αποθήκευση\r\n");
            builder.CloseElement();
            // The delete button is shown only for a saved single item; with several items, deletes
            // start from the comparison tab instead.
            if (Model.Items.Count == 1 && !IsCreateMode)
            {
                builder.OpenElement(69, "button");
                builder.AddAttribute(70, "class", "btn btn-primary btn-danger mb-0");
                builder.AddAttribute(71, "type", "button");
                // Clicking the button only records the id; DeleteRow runs after the dialog is
                // confirmed.
                builder.AddAttribute(72, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => IdToDelete = Model.Items.FirstOrDefault()?.Id));
                builder.AddMarkupContent(73, "\r\n Διαγραφή\r\n");
                builder.CloseElement();
            }
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// The title is joined into raw markup without encoding; the callers pass fixed labels.
        /// </summary>
        private static void RenderSectionHeader(RenderTreeBuilder builder, int sequence, string title)
        {
            builder.AddMarkupContent(sequence,
                "<div class=\"col-12 form-group d-flex align-items-center my-2\"><label class=\"mr-2 font-weight-bold\">" + title + "</label>\r\n"
                + "<span style=\"display: inline-block; flex: 1; height: 2px; background-image: linear-gradient(270deg, #243b55, #141e30);\"></span></div>\r\n");
        }

        /// <summary>
        /// The region keeps the inner sequence numbers 0 to 10 separate for each call, so the
        /// helper can be used twice in one method. Enabled follows IsCreateMode, which means the
        /// period of a saved record cannot be changed.
        /// </summary>
        private void RenderDateField(RenderTreeBuilder builder, int sequence, string label, string format, CalendarView bottomView, DateTime value, Action<DateTime> valueChanged, Expression<Func<DateTime>> valueExpression)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "col-md-3");
            builder.AddMarkupContent(2, "<label class=\"mb-1\">" + label + "</label>\r\n");
            builder.OpenComponent<TelerikDatePicker<DateTime>>(3);
            builder.AddAttribute(4, "Class", "form-control");
            builder.AddAttribute(5, "BottomView", bottomView);
            builder.AddAttribute(6, "Format", format);
            builder.AddAttribute(7, "Enabled", IsCreateMode);
            builder.AddAttribute(8, "Value", value);
            builder.AddAttribute(9, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, valueChanged));
            builder.AddAttribute(10, "ValueExpression", valueExpression);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseRegion();
        }

        /// <summary>
        /// Same region approach as RenderDateField. Currency format, a minimum of zero, and a
        /// binding that writes each change through valueChanged into the edited item.
        /// </summary>
        private void RenderDecimalField(RenderTreeBuilder builder, int sequence, string columnClass, string label, decimal value, Action<decimal> valueChanged, Expression<Func<decimal>> valueExpression)
        {
            builder.OpenRegion(sequence);
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", columnClass);
            builder.AddMarkupContent(2, "<label class=\"mb-1\">" + label + "</label>\r\n");
            builder.OpenComponent<TelerikNumericTextBox<decimal>>(3);
            builder.AddAttribute(4, "Class", "w-100");
            builder.AddAttribute(5, "Format", "C");
            builder.AddAttribute(6, "Min", decimal.Zero);
            builder.AddAttribute(7, "Value", value);
            builder.AddAttribute(8, "ValueChanged", EventCallback.Factory.Create<decimal>(this, valueChanged));
            builder.AddAttribute(9, "ValueExpression", valueExpression);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseRegion();
        }
    }
}

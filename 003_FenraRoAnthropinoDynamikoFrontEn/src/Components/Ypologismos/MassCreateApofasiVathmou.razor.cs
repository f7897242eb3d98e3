/*
 * Blazor component that prepares a mass decision request for the employees selected in a
 * Ypologismos, checks which of them the backend reports as available, and lets the user edit the
 * decision fields and per-employee values before sending. OnInitializedAsync builds Request and
 * SelectedErgazomenoiObservable, and it puts an ErrorMessage on each unavailable employee. The
 * render methods bind the form inputs straight to Request properties and bind the grid cells
 * straight to the row DTOs, so nothing is copied back on submit. OnExecuteApofasiKlimakiou sends
 * only the rows without an ErrorMessage and then invokes ActionCompleted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Options;
using Sotsera.Blazor.Toaster;
using System.Collections.ObjectModel;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ypologismos
{
    [Layout(typeof(LayoutChooser))]
    public class MassCreateApofasiVathmou : ComponentBase
    {
        /// <summary>
        /// Copied into Request only once, in OnInitializedAsync; nothing here copies a later change
        /// of this parameter into Request.
        /// </summary>
        [Parameter] public int YpologismosId { get; set; }

        /// <summary>
        /// May be null or empty; in that case the grid stays empty and execution stops with an
        /// error toast.
        /// </summary>
        [Parameter] public IEnumerable<YpologismosProsopikouErgazomenosListDto> SelectedErgazomenoi { get; set; }

        /// <summary>
        /// Invoked only after the create call has completed, never on the early return for an empty
        /// selection.
        /// </summary>
        [Parameter] public EventCallback ActionCompleted { get; set; }


        [Inject] public YpologismosHttpService YpologismosHttpService { get; set; }
        [Inject] public PairsProsopikoHttpService PairsHttpService { get; set; }
        [Inject] public IToaster _toaster { get; set; }

        /// <summary>
        /// State shared by initialization, the form bindings and execution. ErgazomenoiApofaseis is
        /// assigned twice: first with id-only rows for the availability query, then with the
        /// filtered, edited rows at execution.
        /// </summary>
        public MassApofaseisMeErgazomenousRequest Request { get; set; }
        /// <summary>
        /// Passed to EgLoader on each render, and set around the awaited HTTP calls so the loader
        /// is visible while they run.
        /// </summary>
        public bool IsLoading { get; set; }

        //CONTROLS DATA SOURCES
        public List<Pair<int,string>> LogoiApoktisisPairs { get; set; }

        
        /// <summary>
        /// Runs the availability check and loads the combo data before the first full render with
        /// data. Blazor renders once at the first incomplete await, so every field read during that
        /// render must already exist.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            IsLoading = true;

            // Created before any await because RenderStoixeiaApofasis dereferences Request during
            // the render that happens at the first await.
            Request = new MassApofaseisMeErgazomenousRequest{ YpologismosId = YpologismosId};

            // The comparison with true treats both null and an empty selection as "nothing
            // selected". Those cases skip the availability call but still load the enum pairs.
            if (SelectedErgazomenoi?.Any() == true)
            {
                // Id-only rows that serve just as the query payload; the rows shown in the grid
                // are built separately below.
                Request.ErgazomenoiApofaseis = SelectedErgazomenoi.Select(e => new ErgazomenosApofasiDto
                {
                    ErgazomenosId = e.ErgazomenosId
                }).ToList();

                // The result is used only to test membership by ErgazomenosId.
                var ergazomenoiDiathesimoi = await YpologismosHttpService.GetErgazomenousGiaApofasiVathmouYpologismou(Request);

                var ergazomenoi = new List<ErgazomenosApofasiDto>();
                // Rows are rebuilt from the selection, so the grid keeps the selection order and
                // includes unavailable employees. For example, Eponimo "A" with Onoma "B" gives
                // the full name "A B".
                foreach (var sel in SelectedErgazomenoi)
                {
                    var erg = new ErgazomenosApofasiDto
                    {
                        ErgazomenosId = sel.ErgazomenosId,
                        ErgazomenosFullName =  $"{sel.Eponimo} {sel.Onoma}"
                    };
                    
                    // Linear scan per selected employee. An unavailable row keeps LogosApoktisis
                    // null, so its grid cell shows "-", its comment cell shows the message, and
                    // execution skips it.
                    if (!ergazomenoiDiathesimoi.Any(e => e.ErgazomenosId == sel.ErgazomenosId))
                    {
                        erg.ErrorMessage= "Δεν είναι διαθέσιμος για Δημιουργία Απόφασης Βαθμού";
                    }
                    else
                    {
                        // Each available row therefore gets a non-null LogosApoktisis, either the
                        // proposed value or FysikiEkseliksi, which is what makes
                        // RenderLogosApoktisisCell show a combo box for it.
                        erg.LogosApoktisis = sel.LogosApoktisisProtinomenouVathmou ?? LogosApoktisisKlimakiouVathmou.FysikiEkseliksi;
                    }

                    ergazomenoi.Add(erg);
                }

                // Replaces the empty collection created by the initializer, so the grid receives a
                // new instance.
                SelectedErgazomenoiObservable = new ObservableCollection<ErgazomenosApofasiDto>(ergazomenoi);
            }

            // Loaded whether or not anything was selected; it is the data source of every per-row
            // combo box.
            LogoiApoktisisPairs = await PairsHttpService.GetEnumPairs("LogosApoktisisKlimakiouVathmou");
            
            IsLoading = false;
        }
        

        /// <summary>
        /// Stores the chosen value and writes it into LogosApoktisisInt on every row in the
        /// collection, including rows marked with an ErrorMessage. Those rows are still dropped at
        /// execution.
        /// </summary>
        private void OnMassLogosApoktisisChanged(int selectedMassLogos)
        {
            SelectedLogosApoktisisMazikos = selectedMassLogos;
            foreach (var select in SelectedErgazomenoiObservable)
            {
                select.LogosApoktisisInt = SelectedLogosApoktisisMazikos;
            }
        }

        private async Task OnExecuteApofasiKlimakiou()
        {
            // Select only those Ergazomenous that do not contain any error message
            var ergazomenoiGiaApofasi = SelectedErgazomenoiObservable.Where(s => string.IsNullOrWhiteSpace(s.ErrorMessage));

            // The Where is deferred, so it is evaluated here and again at ToList. A message made
            // only of whitespace counts as no error.
            if (!ergazomenoiGiaApofasi.Any())
            {
                // Returns before IsLoading is touched and without invoking ActionCompleted, so the
                // component stays open for another attempt.
                _toaster.Error("Δεν υπάρχουν κατάλληλοι Εργαζόμενοι για τη Δημιουργία Απόφασης");
                return;
            }

            IsLoading = true;
            // Replaces the id-only list from initialization with the edited row objects, which
            // carry the user's LogosApoktisisInt and Scholio values.
            Request.ErgazomenoiApofaseis = ergazomenoiGiaApofasi.ToList();
            await YpologismosHttpService.CreateMassApofaseisVathmonMeErgazomenous(Request);
            IsLoading = false;

            await ActionCompleted.InvokeAsync();
        }

        /// <summary>
        /// Hand-written render tree: loader, a fieldset with the decision fields, a card holding
        /// the employee grid, and the execute button. The sequence numbers are fixed per call site
        /// and rise within each method, which the renderer's diffing relies on; renumbering or
        /// reusing them changes how updates are matched.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "section");

            builder.OpenComponent<EgLoader>(1);
            builder.AddAttribute(2, "IsLoading", IsLoading);
            builder.CloseComponent();

            builder.OpenComponent<EgFieldSet>(3);
            builder.AddAttribute(4, "Label", "Στοιχεία Απόφασης");
            builder.AddAttribute(5, "Content", (RenderFragment)RenderStoixeiaApofasis);
            builder.CloseComponent();

            builder.OpenElement(6, "div");
            builder.AddAttribute(7, "class", "card my-0");
            builder.AddMarkupContent(8, "<div class=\"card-header gradient-header d-flex align-items-center justify-content-between\"><h6 class=\"card-title\"><i class=\"fas fa-users mr-1\"></i> Εργαζόμενοι Απόφασης</h6></div>");

            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "card-body border");
            builder.OpenComponent<EgDataTable<ErgazomenosApofasiDto>>(11);
            builder.AddAttribute(12, "GetDataFromBackend", false);
            // Passes the same collection instance that initialization filled and that the
            // mass-change handler and the cell editors mutate.
            builder.AddAttribute(13, "GridObservableData", SelectedErgazomenoiObservable);
            builder.AddAttribute(14, "GridColumnsFragment", (RenderFragment)RenderGridColumns);
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(15, "div");
            builder.AddAttribute(16, "class", "card-body d-flex align-items-center justify-content-center");
            builder.OpenElement(17, "button");
            builder.AddAttribute(18, "class", "btn btn-primary mb-0");
            builder.AddAttribute(19, "type", "button");
            // An EventCallback with this component as receiver triggers a re-render after the
            // async handler completes, which hides the loader again.
            builder.AddAttribute(20, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnExecuteApofasiKlimakiou));
            builder.AddMarkupContent(21, "<i class=\"fas fa-bolt\"></i> ΕΚΤΕΛΕΣΗ");
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
        }

        private void RenderStoixeiaApofasis(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "form-group row");

            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "col-md-6");
            builder.AddMarkupContent(4, "<label>Ημ. Απόφασης</label>");
            builder.OpenComponent<TelerikDatePicker<DateTime>>(5);
            builder.AddAttribute(6, "Class", "form-control");
            builder.AddAttribute(7, "Value", Request.ImerominiaApofasis);
            // Writes into the shared Request, which execution sends as it is.
            builder.AddAttribute(8, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, (DateTime value) => Request.ImerominiaApofasis = value));
            builder.AddAttribute(9, "ValueExpression", (Expression<Func<DateTime>>)(() => Request.ImerominiaApofasis));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(10, "div");
            builder.AddAttribute(11, "class", "col-md-6");
            builder.AddMarkupContent(12, "<label>Αρ. Απόφασης</label>");
            builder.OpenElement(13, "input");
            builder.AddAttribute(14, "class", "form-control");
            builder.AddAttribute(15, "value", BindConverter.FormatValue(Request.ApofasiArithmos));
            builder.AddAttribute(16, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => Request.ApofasiArithmos = value, Request.ApofasiArithmos));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();

            builder.OpenElement(17, "div");
            builder.AddAttribute(18, "class", "form-group row");

            builder.OpenElement(19, "div");
            builder.AddAttribute(20, "class", "col-md-2 d-flex flex-column");
            builder.AddMarkupContent(21, "<label>Αυτόματη Πρωτοκόλληση</label>");
            builder.OpenComponent<TelerikSwitch<bool>>(22);
            // Changing the switch goes through an EventCallback, so the component re-renders and
            // the protocol date and number fields below switch between enabled and disabled.
            builder.AddAttribute(23, "Value", Request.AftomatiProtokollisi);
            builder.AddAttribute(24, "ValueChanged", EventCallback.Factory.Create<bool>(this, (bool value) => Request.AftomatiProtokollisi = value));
            builder.AddAttribute(25, "ValueExpression", (Expression<Func<bool>>)(() => Request.AftomatiProtokollisi));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", "col-md-5");
            builder.AddMarkupContent(28, "<label>Ημ. Πρωτ. Απόφασης</label>");
            builder.OpenComponent<TelerikDatePicker<DateTime?>>(29);
            builder.AddAttribute(30, "Class", "form-control");
            // Only the control is disabled; a date entered before the switch was turned on stays
            // in Request.ProtokolloImerominia.
            builder.AddAttribute(31, "Enabled", !Request.AftomatiProtokollisi);
            builder.AddAttribute(32, "Value", Request.ProtokolloImerominia);
            builder.AddAttribute(33, "ValueChanged", EventCallback.Factory.Create<DateTime?>(this, (DateTime? value) => Request.ProtokolloImerominia = value));
            builder.AddAttribute(34, "ValueExpression", (Expression<Func<DateTime?>>)(() => Request.ProtokolloImerominia));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(35, "div");
            builder.AddAttribute(36, "class", "col-md-5");
            builder.AddMarkupContent(37, "<label>Αρ. Πρωτ. Απόφασης</label>");
            builder.OpenElement(38, "div");
            builder.AddAttribute(39, "class", "input-group mb-0");
            builder.OpenElement(40, "input");
            builder.AddAttribute(41, "class", "form-control");
            // Disabled under the same condition as the date picker above; a number typed earlier
            // also remains in Request.
            builder.AddAttribute(42, "disabled", Request.AftomatiProtokollisi);
            builder.AddAttribute(43, "value", BindConverter.FormatValue(Request.ProtokolloArithmos));
            builder.AddAttribute(44, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => Request.ProtokolloArithmos = value, Request.ProtokolloArithmos));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();

            builder.OpenElement(45, "div");
            builder.AddAttribute(46, "class", "form-group row");
            builder.OpenElement(47, "div");
            builder.AddAttribute(48, "class", "col-md-12");
            builder.AddMarkupContent(49, "<label>Σχόλια</label>");
            builder.OpenElement(50, "textarea");
            builder.AddAttribute(51, "type", "text");
            builder.AddAttribute(52, "class", "form-control");
            builder.AddAttribute(53, "value", BindConverter.FormatValue(Request.Scholio));
            builder.AddAttribute(54, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => Request.Scholio = value, Request.Scholio));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// Three columns whose templates cast the row context with as, so a context of another type
        /// would reach the cell renderers as null.
        /// </summary>
        private void RenderGridColumns(RenderTreeBuilder builder)
        {
            builder.OpenComponent<GridColumn>(0);
            builder.AddAttribute(1, "Field", "ErgazomenosFullName");
            builder.AddAttribute(2, "Title", "Εργαζόμενος");
            // Each template returns a fresh RenderFragment per row that closes over that row's
            // DTO.
            builder.AddAttribute(3, "Template", (RenderFragment<object>)(context => cell => RenderErgazomenosCell(cell, context as ErgazomenosApofasiDto)));
            builder.CloseComponent();

            builder.OpenComponent<GridColumn>(4);
            builder.AddAttribute(5, "Field", "LogosApoktisis");
            builder.AddAttribute(6, "Title", "Λόγος Απόκτησης");
            builder.AddAttribute(7, "Template", (RenderFragment<object>)(context => cell => RenderLogosApoktisisCell(cell, context as ErgazomenosApofasiDto)));
            builder.CloseComponent();

            builder.OpenComponent<GridColumn>(8);
            builder.AddAttribute(9, "Field", "Scholio");
            builder.AddAttribute(10, "Title", "Σχόλια");
            builder.AddAttribute(11, "Template", (RenderFragment<object>)(context => cell => RenderScholioCell(cell, context as ErgazomenosApofasiDto)));
            builder.CloseComponent();
        }

        /// <summary>
        /// Shows a navigation link for the row's ErgazomenosId, with the full name built in
        /// initialization as its text.
        /// </summary>
        private void RenderErgazomenosCell(RenderTreeBuilder builder, ErgazomenosApofasiDto itm)
        {
            builder.OpenComponent<ErgazomenosNavigation>(0);
            builder.AddAttribute(1, "ErgazomenosId", (int?)itm.ErgazomenosId);
            builder.AddAttribute(2, "Text", itm.ErgazomenosFullName);
            builder.CloseComponent();
        }

        private void RenderLogosApoktisisCell(RenderTreeBuilder builder, ErgazomenosApofasiDto itm)
        {
            // The branch is chosen on LogosApoktisis, which initialization sets only for available
            // rows, while the combo box reads and writes LogosApoktisisInt.
            if (itm.LogosApoktisis.HasValue)
            {
                builder.OpenComponent<TelerikComboBox<Pair<int, string>, int?>>(0);
                builder.AddAttribute(1, "Class", "w-100");
                builder.AddAttribute(2, "FilterOperator", StringFilterOperator.Contains);
                builder.AddAttribute(3, "Filterable", true);
                builder.AddAttribute(4, "Data", LogoiApoktisisPairs);
                builder.AddAttribute(5, "ValueField", "Key");
                builder.AddAttribute(6, "TextField", "Value");
                builder.AddAttribute(7, "AllowCustom", false);
                builder.AddAttribute(8, "Placeholder", "Επιλογή...");
                builder.AddAttribute(9, "Value", itm.LogosApoktisisInt);
                // Updates the row object in place; the change is sent only when execution copies
                // the rows into Request.
                builder.AddAttribute(10, "ValueChanged", EventCallback.Factory.Create<int?>(this, (int? value) => itm.LogosApoktisisInt = value));
                builder.AddAttribute(11, "ValueExpression", (Expression<Func<int?>>)(() => itm.LogosApoktisisInt));
                builder.CloseComponent();
                return;
            }

            // Uses sequence 12, separate from the combo branch's 0 to 11, so the renderer treats
            // the two branches as different content.
            builder.AddMarkupContent(12, "<span class=\"text-center\"> - </span>");
        }

        private void RenderScholioCell(RenderTreeBuilder builder, ErgazomenosApofasiDto itm)
        {
            // Error rows show their message as text. AddContent renders it as text, not markup,
            // and this replaces the comment input, so those rows cannot be edited.
            if (!string.IsNullOrEmpty(itm.ErrorMessage))
            {
                builder.OpenElement(0, "span");
                builder.AddAttribute(1, "class", "text-left");
                builder.AddContent(2, itm.ErrorMessage);
                builder.CloseElement();
                return;
            }

            builder.OpenElement(3, "input");
            builder.AddAttribute(4, "type", "text");
            builder.AddAttribute(5, "class", "form-control w-100");
            builder.AddAttribute(6, "value", BindConverter.FormatValue(itm.Scholio));
            // Binds the per-row comment to the DTO on change, the same binder pattern as the form
            // fields.
            builder.AddAttribute(7, "onchange", EventCallback.Factory.CreateBinder(this, (string value) => itm.Scholio = value, itm.Scholio));
            builder.SetUpdatesAttributeName("value");
            builder.CloseElement();
        }
        
        #region  Mass Σχόλια

        /// <summary>
        /// Starts empty so the grid and execution never see null when there is no selection or
        /// before initialization fills it.
        /// </summary>
        public ObservableCollection<ErgazomenosApofasiDto> SelectedErgazomenoiObservable { get; set; } = new ObservableCollection<ErgazomenosApofasiDto>();

        /// <summary>
        /// Defaults to FysikiEkseliksi as an int, the same fallback initialization uses for
        /// available rows without a proposed value.
        /// </summary>
        public int SelectedLogosApoktisisMazikos { get; set; } = (int)LogosApoktisisKlimakiouVathmou.FysikiEkseliksi;
        #endregion
    }
}

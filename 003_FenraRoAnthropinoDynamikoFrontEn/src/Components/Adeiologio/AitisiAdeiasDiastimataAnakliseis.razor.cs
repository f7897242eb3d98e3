/*
 * Renders an editable table of DiastimaAdeiasVm rows for DiastimaForAnaklisi and sends the edited
 * list back to the parent. OnInitialized builds a private working list from copies of
 * AnakliseisDiastimata, and every later add, remove or field edit works on that list. The user
 * adds rows as copies of DiastimaForAnaklisi flagged Anaklisi, edits dates or times, and removes
 * rows through a confirmation dialog. Saving opens a second dialog. On confirm, an overlap check
 * runs and, if it passes, the working list goes to OnAnaklisiEditCompleted. Each dialog is shown
 * or hidden by one piece of state: AnaklisiToDelete for delete and
 * IsSaveAnaklisiDiastimatonDialogOpen for save.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Sotsera.Blazor.Toaster;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Adeiologio
{
    [Layout(typeof(LayoutChooser))]
    public class AitisiAdeiasDiastimataAnakliseis : ComponentBase
    {
        /// <summary>
        /// The row that new entries are copied from, and the source of the Min/Max bounds for every
        /// date picker in the table.
        /// </summary>
        [Parameter] public DiastimaAdeiasVm DiastimaForAnaklisi { get; set; }
        /// <summary>
        /// Read only in OnInitialized. If it is null, the table and action buttons are not
        /// rendered, but the working list still becomes empty rather than null.
        /// </summary>
        [Parameter] public List<DiastimaAdeiasVm> AnakliseisDiastimata { get; set; }
        [Parameter] public bool IsEditMode { get; set; }
        /// <summary>
        /// Receives the component's own working list, not a further copy, so the parent holds the
        /// same list instance afterwards.
        /// </summary>
        [Parameter] public EventCallback<List<DiastimaAdeiasVm>> OnAnaklisiEditCompleted { get; set; }
        [Inject] private IToaster _toaster { get; set; }
        /// <summary>
        /// Working list built in OnInitialized. The ToList call makes it a separate list, so adding
        /// and removing rows never changes the list passed in as AnakliseisDiastimata.
        /// </summary>
        private List<DiastimaAdeiasVm> _internalDiastimataVm { get; set; }
        /// <summary>
        /// Also controls whether the delete confirmation dialog is visible: non-null shows it, null
        /// hides it.
        /// </summary>
        public DiastimaAdeiasVm AnaklisiToDelete { get; set; }
        /// <summary>
        /// Set to true by the save button and back to false on cancel or after a successful save.
        /// </summary>
        public bool IsSaveAnaklisiDiastimatonDialogOpen { get; set; }

        /// <summary>
        /// Called from the delete dialog's confirm handler. Clearing AnaklisiToDelete is what
        /// closes the dialog on the next render.
        /// </summary>
        public void OnDiastimaRemoved(DiastimaAdeiasVm diastimaAdeiasVm)
        {
            _internalDiastimataVm.Remove(diastimaAdeiasVm);
            AnaklisiToDelete = null;
            StateHasChanged();
        }

        public void OnDiastimaAdded()
        {
            // Refuses to add a row when any existing row's Dto satisfies
            // IsAnaklisiOloklirouTouDiastimatos against DiastimaForAnaklisi.Dto. The user gets a
            // warning toast and the list is left unchanged.
            if (_internalDiastimataVm.Any(d => d.Dto.IsAnaklisiOloklirouTouDiastimatos(DiastimaForAnaklisi.Dto)))
            {
                _toaster.Warning("Υπάρχει ήδη πλήρης ανάκληση του Διαστήματος αυτού", "");
                return;
            }
            // The new row starts as a copy of the whole source row, then the user narrows its
            // dates or times in the table.
            DiastimaAdeiasVm diastimaForAdd = DiastimaForAnaklisi.Copy();
            diastimaForAdd.Anaklisi = true;
            _internalDiastimataVm.Add(diastimaForAdd);
            StateHasChanged();
        }
        protected override void OnInitialized()
        {
            // Runs once per component instance, so later changes to AnakliseisDiastimata do not
            // refresh the working list. A null parameter yields an empty list, which keeps Add,
            // Remove and Any from failing.
            _internalDiastimataVm = AnakliseisDiastimata?.Select(d => d.Copy()).ToList() ?? new List<DiastimaAdeiasVm>();
        }

        public async Task OnAnaklisiDiastimatonExecuteClicked()
        {
            // Checks the DTOs of all working rows together. On overlap it returns before resetting
            // IsSaveAnaklisiDiastimatonDialogOpen, so the save dialog stays open after the
            // warning.
            if (_internalDiastimataVm.Select(vm => vm.Dto).ToList().IparxounEpikaliptomenaDiastimata())
            {
                _toaster.Warning("Τα διαστήματα ανακλήσεων επικαλύπτονται");
                return;
            }

            // Awaited before the dialog flag is cleared. If the parent's callback throws, the
            // dialog stays open.
            await OnAnaklisiEditCompleted.InvokeAsync(_internalDiastimataVm);
            IsSaveAnaklisiDiastimatonDialogOpen = false;
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The dialogs below sit outside this check, so they are part of the tree even when no
            // table is drawn.
            if (AnakliseisDiastimata != null)
            {
                builder.OpenElement(0, "form");
                builder.AddAttribute(1, "class", "form");
                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", "form-body");
                RenderPinakas(builder);
                if (IsEditMode)
                {
                    RenderEnergeies(builder);
                }
                builder.CloseElement();
                builder.CloseElement();
            }

            RenderDialogosDiagrafis(builder);
            RenderDialogosApothikefsis(builder);
        }

        private void RenderPinakas(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "table");
            builder.AddAttribute(1, "class", "table table-responsive table-bordered table-striped table-sm mb-0");
            builder.AddAttribute(2, "style", "text-align:center");

            builder.OpenElement(3, "thead");
            builder.OpenElement(4, "tr");
            builder.AddMarkupContent(5, "<th style=\"width: calc(100% / 4);\">Είδος Αδείας</th>");
            builder.AddMarkupContent(6, "<th style=\"width: calc(100% / 4);\">Ολιγόωρη</th>");
            builder.AddMarkupContent(7, "<th style=\"width: calc(100% / 4);\">Από</th>");
            builder.AddMarkupContent(8, "<th style=\"width: calc(100% / 4);\">Έως</th>");
            builder.OpenElement(9, "th");
            builder.AddAttribute(10, "style", "width:80px;");
            builder.OpenElement(11, "button");
            builder.AddAttribute(12, "class", "btn btn-outline-primary btn-sm mb-0 px-2");
            builder.AddAttribute(13, "type", "button");
            // Header plus button. It appends a copy of DiastimaForAnaklisi, or warns if a matching
            // row already exists.
            builder.AddAttribute(14, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnDiastimaAdded()));
            builder.AddMarkupContent(15, "<i class=\"fa fa-plus\"></i>");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(16, "tbody");
            // The null-conditional guards the null case. Both null and empty lists show a single
            // placeholder row spanning all five columns.
            if (_internalDiastimataVm?.Count > 0)
            {
                foreach (DiastimaAdeiasVm diastima in _internalDiastimataVm)
                {
                    RenderGrammi(builder, diastima);
                }
            }
            else
            {
                builder.AddMarkupContent(17, "<tr class=\"py-2\"><td colspan=\"5\"><span class=\"text-warning\"><i class=\"fas fa-exclamation-circle\"></i> <span> Δεν υπάρχουν Ανακλήσεις στο διάστημα αυτό</span></span></td></tr>");
            }
            builder.CloseElement();

            builder.CloseElement();
        }

        private void RenderGrammi(RenderTreeBuilder builder, DiastimaAdeiasVm diastima)
        {
            builder.OpenElement(0, "tr");

            builder.OpenElement(1, "td");
            builder.OpenElement(2, "span");
            builder.AddAttribute(3, "class", "text-uppercase");
            builder.AddContent(4, diastima.EidosAdeiasPerigrafi);
            builder.CloseElement();
            builder.CloseElement();

            builder.OpenElement(5, "td");
            builder.AddAttribute(6, "class", "text-center");
            // For Oligoori rows this column shows a check icon with the Apo date, and the Apo/Eos
            // columns below show times instead of dates.
            if (diastima.Oligoori)
            {
                builder.OpenElement(7, "div");
                builder.AddAttribute(8, "class", "d-flex align-items-center justify-content-center");
                builder.AddMarkupContent(9, "<i class=\"fas fa-check-circle text-success mr-1\"></i>");
                builder.OpenElement(10, "span");
                builder.AddContent(11, diastima.Dto.Apo.ToString("dd/MM/yyyy"));
                builder.CloseElement();
                builder.CloseElement();
            }
            else
            {
                builder.AddMarkupContent(12, "<i class=\"fas fa-times-circle text-danger\"></i>");
            }
            builder.CloseElement();

            builder.OpenElement(13, "td");
            if (diastima.Oligoori)
            {
                // The field name string tells OnTimeValueChanged which of the two times to update.
                RenderOra(builder, diastima, diastima.OraEnarxisString, "OraEnarxis");
            }
            else if (IsEditMode)
            {
                // The setter lambda writes the picked date straight into the row view model, so
                // the edit lands in the working list at once.
                RenderDatePicker(builder, diastima.Apo, value => diastima.Apo = value, () => diastima.Apo);
            }
            else
            {
                RenderImerominia(builder, diastima.Apo);
            }
            builder.CloseElement();

            builder.OpenElement(14, "td");
            if (diastima.Oligoori)
            {
                RenderOra(builder, diastima, diastima.OraLixisString, "OraLixis");
            }
            else if (IsEditMode)
            {
                RenderDatePicker(builder, diastima.Eos, value => diastima.Eos = value, () => diastima.Eos);
            }
            else
            {
                RenderImerominia(builder, diastima.Eos);
            }
            builder.CloseElement();

            builder.OpenElement(15, "td");
            builder.AddAttribute(16, "style", "width:80px;");
            builder.OpenElement(17, "button");
            builder.AddAttribute(18, "class", "btn btn-outline-danger btn-sm mb-0 px-2");
            builder.AddAttribute(19, "type", "button");
            // Sets only AnaklisiToDelete. The row is removed later, when the delete dialog is
            // confirmed.
            builder.AddAttribute(20, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => AnaklisiToDelete = diastima));
            builder.AddMarkupContent(21, "<i class=\"fa fa-minus\"></i>");
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// In edit mode a TimeInput is shown whose changes go to diastima.OnTimeValueChanged with
        /// the given field name. Otherwise the time string appears as plain text.
        /// </summary>
        private void RenderOra(RenderTreeBuilder builder, DiastimaAdeiasVm diastima, string ora, string pedio)
        {
            if (IsEditMode)
            {
                builder.OpenComponent<TimeInput>(0);
                builder.AddAttribute(1, "Value", ora);
                builder.AddAttribute(2, "ValueChanged", EventCallback.Factory.Create<string>(this, val => diastima.OnTimeValueChanged(val, pedio)));
                builder.CloseComponent();
            }
            else
            {
                builder.OpenElement(3, "span");
                builder.AddContent(4, ora);
                builder.CloseElement();
            }
        }

        /// <summary>
        /// Min and Max restrict the choice to the range from DiastimaForAnaklisi.Apo to
        /// DiastimaForAnaklisi.Eos. ValueExpression is passed with ValueChanged because the picker
        /// binds to the row's property through it.
        /// </summary>
        private void RenderDatePicker(RenderTreeBuilder builder, DateTime value, Action<DateTime> onChanged, Expression<Func<DateTime>> valueExpression)
        {
            builder.OpenComponent<TelerikDatePicker<DateTime>>(0);
            builder.AddAttribute(1, "Class", "w-100");
            builder.AddAttribute(2, "Min", DiastimaForAnaklisi.Apo);
            builder.AddAttribute(3, "Max", DiastimaForAnaklisi.Eos);
            builder.AddAttribute(4, "Value", value);
            builder.AddAttribute(5, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, onChanged));
            builder.AddAttribute(6, "ValueExpression", valueExpression);
            builder.CloseComponent();
        }

        /// <summary>
        /// Read-only date display in day/month/year form. For example, 5 March 2024 renders as
        /// 05/03/2024.
        /// </summary>
        private void RenderImerominia(RenderTreeBuilder builder, DateTime imerominia)
        {
            builder.OpenElement(0, "span");
            builder.AddContent(1, imerominia.ToString("dd/MM/yyyy"));
            builder.CloseElement();
        }

        /// <summary>
        /// Rendered only in edit mode. The button just opens the save dialog, and the actual save
        /// runs from that dialog's confirm handler.
        /// </summary>
        private void RenderEnergeies(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "form-actions center");
            builder.OpenElement(2, "button");
            builder.AddAttribute(3, "class", "btn btn-primary mb-0 mr-1 px-3 text-uppercase");
            builder.AddAttribute(4, "type", "button");
            builder.AddAttribute(5, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => IsSaveAnaklisiDiastimatonDialogOpen = true));
            builder.AddMarkupContent(6, "<i class=\"fas fa-bolt\"></i> ΑΠΟΘΗΚΕΥΣΗ ΕΠΙΛΟΓΩΝ ΑΝΑΚΛΗΣΗΣ");
            builder.CloseElement();
            builder.CloseElement();
        }

        private void RenderDialogosDiagrafis(RenderTreeBuilder builder)
        {
            builder.OpenComponent<ConfirmationDialog>(0);
            builder.AddAttribute(1, "Visible", AnaklisiToDelete != null);
            builder.AddAttribute(2, "NotificationType", NotificationType.Error);
            // The lambda reads AnaklisiToDelete when the user confirms, not when the tree is
            // built, so it removes whichever row was selected last.
            builder.AddAttribute(3, "OnConfirm", EventCallback.Factory.Create(this, () => OnDiastimaRemoved(AnaklisiToDelete)));
            builder.AddAttribute(4, "OnCancel", EventCallback.Factory.Create(this, () => AnaklisiToDelete = null));
            builder.AddAttribute(5, "ConfirmText", "Είστε σίγουροι πως θέλετε να διαγράψετε την Ανάκληση Διαστήματος Αδείας;");
            builder.AddAttribute(6, "ConfirmTitle", "Διαγραφή Ανάκλησης");
            builder.CloseComponent();
        }

        private void RenderDialogosApothikefsis(RenderTreeBuilder builder)
        {
            builder.OpenComponent<ConfirmationDialog>(10);
            builder.AddAttribute(11, "Visible", IsSaveAnaklisiDiastimatonDialogOpen);
            builder.AddAttribute(12, "NotificationType", NotificationType.Info);
            // Passes the async method itself, so the dialog's confirm awaits the overlap check and
            // the parent callback.
            builder.AddAttribute(13, "OnConfirm", EventCallback.Factory.Create(this, OnAnaklisiDiastimatonExecuteClicked));
            builder.AddAttribute(14, "OnCancel", EventCallback.Factory.Create(this, () => IsSaveAnaklisiDiastimatonDialogOpen = false));
            builder.AddAttribute(15, "ConfirmText", "Είστε σίγουροι πως θέλετε να αποθηκεύσετε τις αλλαγές στις Ανακλήσεις;");
            builder.AddAttribute(16, "ConfirmTitle", "Αποθήκευση Ανάκλησεων Διαστημάτων");
            builder.CloseComponent();
        }
    }
}

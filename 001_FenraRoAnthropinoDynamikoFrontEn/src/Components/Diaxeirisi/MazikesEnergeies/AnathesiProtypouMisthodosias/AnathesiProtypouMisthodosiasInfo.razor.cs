/*
 * Renders the criteria form for assigning a payroll template in bulk, writing every edit straight
 * into the parent-supplied RequestDto rather than into local state. OnInitializedAsync fetches the
 * three lookup lists and builds the DropdownOption list once. The render tree then binds each
 * combo box, the date picker and the two switches to one DTO property through a value, a setter
 * and an expression. Every control's OnChange raises StateChanged so the parent can react after a
 * value changes. A button beside the template field opens a modal with the selected template's
 * details, tracked by IsProtypoModalOpen.
 */
using System.Linq.Expressions;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.ProtypoMisthodosias;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies.AnathesiProtypouMisthodosias
{
    [Layout(typeof(LayoutChooser))]
    public class AnathesiProtypouMisthodosiasInfo : ComponentBase
    {
        /// <summary>
        /// AddMarkupContent injects this as raw markup, so its HTML tags are rendered rather than
        /// escaped; it becomes the first child of the form row, ahead of the fields.
        /// </summary>
        private const string OdigiesMarkup =
            "<div class=\"col-12\"><div class=\"alert alert-info\"><h3><b>Οδηγίες Χρήσης</b></h3>" +
            "<p>Το Είδος Μισθοδοσίας, Είδος Σύμβασης, Πρότυπο Μισθοδοσίας και η Ημ. Αναφοράς είναι υποχρεωτικά πεδία.</p>" +
            "<p>Με βάση την Ημ. Αναφοράς θα γίνει αναζήτηση στα στοιχεία μισθοδοσίας των Εργαζομένων, εάν τα στοιχεία της καρτέλας του Εργαζομένου συμφωνούν απόλυτα με τα στοιχεία του Προτύπου που έχουμε ορίσει εκτός των εξαιρούμενων στοιχείων " +
            "τότε θα δούμε τον εργαζόμενο στο αποτέλεσμα της άντλησης. Σε περίπτωση που τα στοιχεία του έχουν κάποιο επιπλέον ή κάποιο λιγότερο απο τα στοιχεία που έχουμε στο πρότυπο τότε δε μπορούμε να του ορίσουμε αυτόματα το πρότυπο. " +
            "<b>ΠΡΟΣΟΧΗ! Μπορούμε να ορίσουμε αυτόματα Πρότυπο Μισθοδοσίας για μελλοντικό χρόνο εφόσων δεν υπάρχουν Υπολογισμοί Μισθοδοσίας απο την Ημ. Αναφοράς και μετά.</b></p>" +
            "<p>Αφού επιλέξουμε τους εργαζομένους απο το αποτέλεσμα της άντλησης και ξεκινήσουμε την ανάθεση προτύπου θα ψάξουμε να βρούμε την ενεργή ή τελευταία παράμετρο υπολογισμού μέσα απο την σύμβαση του εργαζομένου, " +
            "εάν δεν υπάρχουν καθόλου παράμετροι υπολογισμού στον εργαζόμενο δε θα μπορέσουμε να κάνουμε την ανάθεση για τον συγκεκριμένο και θα προχωρήσουμε στον επόμενο. " +
            "Αυτό συμβαίνει γιατί αντιγράφουμε την ενεργή ή τελευταία παράμετρο υπολογισμού και ορίζουμε πάνω σε αυτή το πρότυπο και τις νέες ημερομηνίες που θα ισχύει.</p></div></div>";

        /// <summary>
        /// Must be set by the parent before the first render, because BuildRenderTree reads its
        /// properties with no null check. Every control writes back into this same instance, so the
        /// parent sees the edits without copying them.
        /// </summary>
        [Parameter]
        public AnathesiProtyponMisthodosiasRequestDto RequestDto { get; set; }

        /// <summary>
        /// Raised by each control's OnChange. It carries no payload, so the parent must read the
        /// current values from RequestDto.
        /// </summary>
        [Parameter]
        public EventCallback StateChanged { get; set; }

        [Inject]
        public PairsMisthodosiaHttpService PairsMisthodosiaHttpService { get; set; }

        /// <summary>
        /// These lists stay null until their awaited call in OnInitializedAsync returns. Blazor can
        /// render after the first incomplete await, so the combo boxes may first receive null Data.
        /// </summary>
        public List<Pair<int, string>> EidiMisthodosias { get; set; }
        public List<EidosSymvasisBaseDto> EidiSymvasis { get; set; }
        public List<Pair<int, string>> ProtypaMisthodosias { get; set; }
        /// <summary>
        /// Shared by both the PalaiosAsfalismenos and the Varea combo boxes; Key is bound as the
        /// value and Value as the displayed text.
        /// </summary>
        public List<Pair<DropdownOption, string>> DropdownOptions { get; set; }

        /// <summary>
        /// Drives the modal's IsOpen. The view button sets it and ModalClosed clears it, so closing
        /// from inside the modal keeps the flag in step.
        /// </summary>
        public bool IsProtypoModalOpen { get; set; }

        protected override async Task OnInitializedAsync()
        {
            // The loads run one after another, not in parallel; each later call starts only after
            // the previous list has been assigned.
            DropdownOptions = EnumHelper.GetDescriptionsListEnum<DropdownOption>();
            EidiMisthodosias = await PairsMisthodosiaHttpService.GetEidiMistodosiasAsync();
            EidiSymvasis = await PairsMisthodosiaHttpService.GetEidiSymvasisBaseCached();
            ProtypaMisthodosias = await PairsMisthodosiaHttpService.GetProtypaMistodosiasAsync();
        }

        /// <summary>
        /// Sequence numbers are fixed literals so Blazor's diff can match frames between renders,
        /// and they must stay unique and increasing here. Each helper call uses just one number at
        /// this level because it opens its own region.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card-body");
            builder.OpenElement(2, "div");
            builder.AddAttribute(3, "class", "row form-group");
            builder.AddMarkupContent(4, OdigiesMarkup);

            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "form-group col-md-4");
            builder.AddMarkupContent(7, "<label>Είδος Μισθοδοσίας</label>");
            // Filterable with Contains, so the user can type part of a description; the selected
            // Key is the id written to EidosMisthodosiasId.
            AddComboBox(builder, 8, EidiMisthodosias, "Key", "Value", true,
                RequestDto.EidosMisthodosiasId, value => RequestDto.EidosMisthodosiasId = value, () => RequestDto.EidosMisthodosiasId);
            builder.CloseElement();

            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "form-group col-md-4");
            builder.AddMarkupContent(11, "<label>Είδος Σύμβασης</label>");
            AddComboBox(builder, 12, EidiSymvasis, "Id", "Perigrafi", true,
                RequestDto.EidosSymvasisId, value => RequestDto.EidosSymvasisId = value, () => RequestDto.EidosSymvasisId);
            builder.CloseElement();

            builder.OpenElement(13, "div");
            builder.AddAttribute(14, "class", "form-group col-md-4");
            builder.OpenElement(15, "label");
            builder.AddAttribute(16, "class", "d-flex align-items-center justify-content-between");
            builder.AddContent(17, "Πρότυπο Μισθοδοσίας");
            builder.OpenElement(18, "div");
            builder.AddAttribute(19, "class", "d-flex align-items-baseline ml-1");
            builder.OpenElement(20, "button");
            builder.AddAttribute(21, "class", "btn btn-flat-primary btn-sm p-0 m-0");
            // The callback is created with this as its receiver, so after the flag is set Blazor
            // re-renders this component and the Modal receives IsOpen true.
            builder.AddAttribute(22, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => IsProtypoModalOpen = true));
            // Disabled while ProtypoMisthodosiasId is 0, which this code treats as no template
            // chosen, so the modal cannot be opened for a missing template.
            builder.AddAttribute(23, "disabled", RequestDto.ProtypoMisthodosiasId == 0);
            builder.AddMarkupContent(24, "<i class=\"fa-regular fa-eye fa-lg text-primary\"></i> Προβολή Προτύπου");
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            AddComboBox(builder, 25, ProtypaMisthodosias, "Key", "Value", true,
                RequestDto.ProtypoMisthodosiasId, value => RequestDto.ProtypoMisthodosiasId = value, () => RequestDto.ProtypoMisthodosiasId);
            builder.CloseElement();

            builder.OpenElement(26, "div");
            builder.AddAttribute(27, "class", "form-group col-md-4");
            builder.AddMarkupContent(28, "<label>Ημ. Αναφοράς</label>");
            builder.OpenComponent<TelerikDatePicker<DateTime>>(29);
            builder.AddAttribute(30, "Class", "w-100");
            // With Format MMM yyyy and BottomView Year, the calendar stops at month selection, so
            // the reference date is picked by month and year only.
            builder.AddAttribute(31, "Format", "MMM yyyy");
            builder.AddAttribute(32, "BottomView", CalendarView.Year);
            // ValueChanged stores the new date in the DTO, while this OnChange only notifies the
            // parent.
            builder.AddAttribute(33, "OnChange", EventCallback.Factory.Create<object>(this, () => StateChanged.InvokeAsync()));
            builder.AddAttribute(34, "Value", RequestDto.ImerominiaAnaforas);
            builder.AddAttribute(35, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, value => RequestDto.ImerominiaAnaforas = value));
            // Value, ValueChanged and ValueExpression together are the manual form of @bind-Value;
            // the expression identifies the bound DTO property for form validation.
            builder.AddAttribute(36, "ValueExpression", (Expression<Func<DateTime>>)(() => RequestDto.ImerominiaAnaforas));
            builder.CloseComponent();
            builder.CloseElement();

            builder.OpenElement(37, "div");
            builder.AddAttribute(38, "class", "form-group col-md-4");
            builder.AddMarkupContent(39, "<label>Παλαιός Ασφαλισμένος</label>");
            // Not filterable, since this combo box only lists the DropdownOptions entries.
            AddComboBox(builder, 40, DropdownOptions, "Key", "Value", false,
                RequestDto.PalaiosAsfalismenos, value => RequestDto.PalaiosAsfalismenos = value, () => RequestDto.PalaiosAsfalismenos);
            builder.CloseElement();

            builder.OpenElement(41, "div");
            builder.AddAttribute(42, "class", "form-group col-md-4 d-flex flex-column");
            builder.AddMarkupContent(43, "<label>Βαρέα</label>");
            AddComboBox(builder, 44, DropdownOptions, "Key", "Value", false,
                RequestDto.Varea, value => RequestDto.Varea = value, () => RequestDto.Varea);
            builder.CloseElement();

            builder.OpenElement(45, "div");
            builder.AddAttribute(46, "class", "form-group col-md-4 d-flex flex-column");
            builder.AddMarkupContent(47, "<label>Αγνόηση των Στοιχείων Αποδοχών</label>");
            AddSwitch(builder, 48, RequestDto.AgnoisiApodoxon, value => RequestDto.AgnoisiApodoxon = value, () => RequestDto.AgnoisiApodoxon);
            builder.CloseElement();

            builder.OpenElement(49, "div");
            builder.AddAttribute(50, "class", "form-group col-md-4 d-flex flex-column");
            builder.AddMarkupContent(51, "<label>Αγνόηση των Στοιχείων Φόρων</label>");
            AddSwitch(builder, 52, RequestDto.AgnoisiForon, value => RequestDto.AgnoisiForon = value, () => RequestDto.AgnoisiForon);
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();

            // The modal sits outside the form row and is emitted on every render; only IsOpen
            // decides whether it shows.
            builder.OpenComponent<Modal>(53);
            builder.AddAttribute(54, "FixedWidth", "95%");
            builder.AddAttribute(55, "Title", "Στοιχεία Προτύπου Μισθοδοσίας");
            builder.AddAttribute(56, "IsOpen", IsProtypoModalOpen);
            builder.AddAttribute(57, "ModalClosed", EventCallback.Factory.Create<bool>(this, () => IsProtypoModalOpen = false));
            builder.AddAttribute(58, "ChildContent", (RenderFragment)(childBuilder =>
            {
                childBuilder.OpenComponent<ProtypaMisthodosiasDetail>(59);
                // The id is read at render time, so changing the template selection while the
                // modal is closed changes what it shows when next opened.
                childBuilder.AddAttribute(60, "ProtypoMisthodosiasId", (int?)RequestDto.ProtypoMisthodosiasId);
                childBuilder.CloseComponent();
            }));
            builder.CloseComponent();
        }

        /// <summary>
        /// Emits one Telerik combo box bound to a single DTO property. TItem is the list element
        /// type and TValue the bound property type, both inferred from the arguments.
        /// </summary>
        private void AddComboBox<TItem, TValue>(RenderTreeBuilder builder, int sequence, IEnumerable<TItem> data,
            string valueField, string textField, bool filterable,
            TValue value, Action<TValue> setValue, Expression<Func<TValue>> valueExpression)
        {
            // OpenRegion gives each call its own sequence-number scope, so the inner numbers 0 to
            // 12 repeat across calls without clashing with the caller's numbers.
            builder.OpenRegion(sequence);
            builder.OpenComponent<TelerikComboBox<TItem, TValue>>(0);
            builder.AddAttribute(1, "Class", "w-100");
            // When filterable is false, numbers 2 and 3 are skipped; gaps are allowed as long as
            // the numbers increase.
            if (filterable)
            {
                builder.AddAttribute(2, "Filterable", true);
                builder.AddAttribute(3, "FilterOperator", StringFilterOperator.Contains);
            }
            builder.AddAttribute(4, "Data", data);
            builder.AddAttribute(5, "ValueField", valueField);
            builder.AddAttribute(6, "TextField", textField);
            builder.AddAttribute(7, "Placeholder", "Επιλογή...");
            builder.AddAttribute(8, "ShowClearButton", true);
            builder.AddAttribute(9, "OnChange", EventCallback.Factory.Create<object>(this, () => StateChanged.InvokeAsync()));
            builder.AddAttribute(10, "Value", value);
            // setValue is wrapped with this as its receiver, so writing the value also triggers a
            // re-render of this component.
            builder.AddAttribute(11, "ValueChanged", EventCallback.Factory.Create<TValue>(this, setValue));
            builder.AddAttribute(12, "ValueExpression", valueExpression);
            builder.CloseComponent();
            builder.CloseRegion();
        }

        /// <summary>
        /// Uses the same pattern as AddComboBox for a boolean TelerikSwitch, again inside its own
        /// region so its inner sequence numbers stay local.
        /// </summary>
        private void AddSwitch(RenderTreeBuilder builder, int sequence, bool value, Action<bool> setValue, Expression<Func<bool>> valueExpression)
        {
            builder.OpenRegion(sequence);
            builder.OpenComponent<TelerikSwitch<bool>>(0);
            builder.AddAttribute(1, "OnChange", EventCallback.Factory.Create<object>(this, () => StateChanged.InvokeAsync()));
            builder.AddAttribute(2, "Value", value);
            builder.AddAttribute(3, "ValueChanged", EventCallback.Factory.Create<bool>(this, setValue));
            builder.AddAttribute(4, "ValueExpression", valueExpression);
            builder.CloseComponent();
            builder.CloseRegion();
        }
    }
}

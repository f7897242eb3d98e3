/*
 * Runs a bulk update from a page: the user fills a request, starts the job through a SignalR
 * service, and watches its progress as pushed events arrive. On initialization the component joins
 * a named SignalR group, subscribes to the service's progress event, and then loads the contract
 * types for the multi-select. The click handler clears any earlier progress and sends RequestDto
 * to the service. Each progress event replaces YpologismosProgress and re-renders, which reveals
 * the progress bar. DisposeAsync leaves the same group and unsubscribes, reversing the
 * registration done at initialization.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor.Components;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Components;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Diaxeirisi.MazikesEnergeies
{
    [Layout(typeof(LayoutChooser))]
    [Route("/Diaxeirisi/MazikesEnergeiesMisthodosia/EnimerosiSymvasiErgani")]
    public class EnimerosiSymvasiErgani : ComponentBase, IAsyncDisposable
    {
        /// <summary>
        /// The same constant is used to join and to leave, so the two group calls always name the
        /// same group.
        /// </summary>
        private const string EnimerosiSymvaseonErganiGroup = "pub_enimerosi_symvaseon_ergani";

        [Inject]
        public MisthodosiaSignalrService MisthodosiaSignalrService { get; set; }
        [Inject]
        public PairsMisthodosiaHttpService PairsHttpService { get; set; }

        /// <summary>
        /// The check date defaults to the local date and time when the component is created; the
        /// date picker edits this instance in place.
        /// </summary>
        public EnimerosiSymvasiErganiRequestDto RequestDto { get; set; } = new EnimerosiSymvasiErganiRequestDto() { ImerominiaElegxou = DateTime.Now };
        /// <summary>
        /// Null means no progress event has arrived since the page opened or since the last click;
        /// BuildRenderTree renders the progress section only when this is set.
        /// </summary>
        public EnimerosiSymvasiErganiProgressDto YpologismosProgress { get; set; } = null;
        /// <summary>
        /// Stays null until OnInitializedAsync finishes its fetch, so the multi-select gets null
        /// Data on the first render.
        /// </summary>
        public List<EidosSymvasisBaseDto> EidiSymvasis { get; set; }

        /// <summary>
        /// Percentage for the progress bar, using integer division that truncates. For example, 37
        /// of 150 records gives 3700 / 150 = 24. A total of zero or less returns 0 rather than
        /// dividing by zero. Reading this dereferences YpologismosProgress, so it is only read
        /// inside the null check in BuildRenderTree.
        /// </summary>
        public int ProgressBarValue
        {
            get
            {
                if (YpologismosProgress.SynoloEggrafon <= 0)
                {
                    return 0;
                }
                else
                {
                    return YpologismosProgress.YpologismenesEggrafes * 100 / YpologismosProgress.SynoloEggrafon;
                }
            }
        }


        protected async override Task OnInitializedAsync()
        {
            // The group is joined and the handler attached before the contract types load; if this
            // call throws, the fetch below does not run.
            await registerToSignalR();
            EidiSymvasis = await PairsHttpService.GetEidiSymvasisBaseCached();

        }

        /// <summary>
        /// Setting progress to null first hides the result of any previous run until the first
        /// event for the new run arrives. RequestDto is sent as it currently stands, with whatever
        /// the inputs have written into it.
        /// </summary>
        public async Task OnEnimerosiClicked()
        {
            YpologismosProgress = null;
            await MisthodosiaSignalrService.StartEnimerosiSymvaseonErganiAsync(RequestDto);
            StateHasChanged();
        }

        /// <summary>
        /// Joins the group and then attaches the handler; DisposeAsync undoes both steps.
        /// </summary>
        private async Task registerToSignalR()
        {
            await MisthodosiaSignalrService.JoinGroupAsync(EnimerosiSymvaseonErganiGroup);

            MisthodosiaSignalrService.OnEnimerosiSymvaseonErganiProgressed += this.EnimerosiSymvaseonErganiProgressed;
        }

        /// <summary>
        /// Replaces the whole progress object with the latest event, so earlier counts and errors
        /// are not merged. StateHasChanged is needed because the update comes from the service's
        /// event, not from a UI event.
        /// </summary>
        private void EnimerosiSymvaseonErganiProgressed(object sender, EnimerosiSymvasiErganiProgressDto e)
        {
            YpologismosProgress = e;
            StateHasChanged();
        }

        /// <summary>
        /// Detaching the handler stops progress events from updating a component that has already
        /// been disposed.
        /// </summary>
        public async ValueTask DisposeAsync()
        {
            await MisthodosiaSignalrService.LeaveGroupAsync(EnimerosiSymvaseonErganiGroup);

            MisthodosiaSignalrService.OnEnimerosiSymvaseonErganiProgressed -= this.EnimerosiSymvaseonErganiProgressed;
        }

        /// <summary>
        /// Builds the markup by hand. Each sequence number is a fixed constant for its position in
        /// the code, which lets Blazor diff renders correctly; new nodes need numbers that keep
        /// this order. The form is always rendered, and the progress card is added after it.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "div");
            builder.AddAttribute(1, "class", "card");
            builder.AddMarkupContent(2, "<div class=\"card-header gradient-header py-1 d-flex flex-row\"><h4 class=\"card-title py-1 my-auto mr-auto\">Ενημέρωση Ποσών Σύμβασης Εργάνη - Παράμετροι Ενέργειας</h4></div>\r\n    ");
            builder.OpenElement(3, "div");
            builder.AddAttribute(4, "class", "card-body");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "row mb-2");

            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "form-group col-md-3 mb-2 d-flex flex-column");
            builder.AddMarkupContent(9, "<label>Ημερομηνία Ελέγχου</label>\r\n                ");
            builder.OpenComponent<TelerikDatePicker<DateTime>>(10);
            builder.AddAttribute(11, "Class", "w-100");
            builder.AddAttribute(12, "Value", RequestDto.ImerominiaElegxou);
            // ValueChanged writes straight into RequestDto, and ValueExpression names the same
            // property, following Blazor's two-way binding pattern.
            builder.AddAttribute(13, "ValueChanged", EventCallback.Factory.Create<DateTime>(this, (DateTime value) => RequestDto.ImerominiaElegxou = value));
            builder.AddAttribute(14, "ValueExpression", (Expression<Func<DateTime>>)(() => RequestDto.ImerominiaElegxou));
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(15, "\r\n            ");

            builder.OpenElement(16, "div");
            builder.AddAttribute(17, "class", "form-group col-md-3 mb-2 d-flex flex-column");
            builder.AddMarkupContent(18, "<label>Ενημέρωση μόνο Ενεργών Εργαζομένων</label>\r\n                ");
            builder.OpenComponent<TelerikMultiSelect<EidosSymvasisBaseDto, int>>(19);
            // Data may be null until the contract types have loaded. Values are bound through the
            // Id property and shown through Perigrafi.
            builder.AddAttribute(20, "Data", EidiSymvasis);
            builder.AddAttribute(21, "ValueField", "Id");
            builder.AddAttribute(22, "TextField", "Perigrafi");
            builder.AddAttribute(23, "Value", RequestDto.EidosSymvasisId);
            // The selected Ids replace the list on RequestDto as a whole.
            builder.AddAttribute(24, "ValueChanged", EventCallback.Factory.Create<List<int>>(this, (List<int> value) => RequestDto.EidosSymvasisId = value));
            builder.AddAttribute(25, "ValueExpression", (Expression<Func<List<int>>>)(() => RequestDto.EidosSymvasisId));
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(26, "\r\n            ");

            builder.OpenElement(27, "div");
            builder.AddAttribute(28, "class", "form-group col-md-3 mb-2 d-flex flex-column");
            builder.AddMarkupContent(29, "<label>Ενημέρωση μόνο Ενεργών Εργαζομένων</label>\r\n                ");
            builder.OpenComponent<TelerikSwitch<bool>>(30);
            builder.AddAttribute(31, "Value", RequestDto.EnimerosiMonoEnergon);
            builder.AddAttribute(32, "ValueChanged", EventCallback.Factory.Create<bool>(this, (bool value) => RequestDto.EnimerosiMonoEnergon = value));
            builder.AddAttribute(33, "ValueExpression", (Expression<Func<bool>>)(() => RequestDto.EnimerosiMonoEnergon));
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(34, "\r\n            ");

            builder.OpenElement(35, "div");
            builder.AddAttribute(36, "class", "form-group col-md-3 mb-2 d-flex flex-column");
            builder.AddMarkupContent(37, "<label>Ενημέρωση μόνο όσων έχουν κενό το Ωρομίσθιο ή τις Μικτές Αποδοχές</label>\r\n                ");
            builder.OpenComponent<TelerikSwitch<bool>>(38);
            builder.AddAttribute(39, "Value", RequestDto.EnimerosiMonoOsonDenEinaiSympliromena);
            builder.AddAttribute(40, "ValueChanged", EventCallback.Factory.Create<bool>(this, (bool value) => RequestDto.EnimerosiMonoOsonDenEinaiSympliromena = value));
            builder.AddAttribute(41, "ValueExpression", (Expression<Func<bool>>)(() => RequestDto.EnimerosiMonoOsonDenEinaiSympliromena));
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(42, "\r\n            ");

            builder.OpenElement(43, "div");
            builder.AddAttribute(44, "class", "w-100 d-flex justify-content-center align-items-center mt-2");
            builder.OpenElement(45, "button");
            builder.AddAttribute(46, "type", "button");
            builder.AddAttribute(47, "class", "btn btn-primary");
            // The callback is created with this component as its receiver, so the click triggers
            // OnEnimerosiClicked and then a re-render.
            builder.AddAttribute(48, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, OnEnimerosiClicked));
            builder.AddMarkupContent(49, "\r\n                    Ενημέρωση Συμβάσεων Εργάνη\r\n                ");
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();

            // Hidden until the first progress event after load or after a click.
            if (YpologismosProgress != null)
            {
                builder.OpenElement(50, "div");
                builder.AddAttribute(51, "class", "m-2");
                builder.OpenComponent<TaldevelProgressBar>(52);
                builder.AddAttribute(53, "Value", ProgressBarValue);
                builder.AddAttribute(54, "HasFinished", YpologismosProgress.Finished);
                // HasError is set only by errors flagged IsStoppingError. The error template below
                // still lists every error, including those that do not stop the run. This line
                // assumes Errors is not null.
                builder.AddAttribute(55, "HasError", YpologismosProgress.Errors.Any(x => x.IsStoppingError));
                builder.AddAttribute(56, "HeaderTemplate", (RenderFragment)(headerBuilder =>
                {
                    headerBuilder.AddMarkupContent(57, "\r\n                Ενημέρωση Ποσών Σύμβασης Εργάνη\r\n            ");
                }));
                builder.AddAttribute(58, "InfoTemplate", (RenderFragment)(infoBuilder =>
                {
                    infoBuilder.AddMarkupContent(59, "<span style=\"font-weight:normal\">Έχουν ενημερωθεί </span>\r\n                ");
                    infoBuilder.OpenElement(60, "span");
                    infoBuilder.AddAttribute(61, "style", "font-weight:bold");
                    infoBuilder.AddContent(62, YpologismosProgress.YpologismenesEggrafes);
                    infoBuilder.CloseElement();
                    infoBuilder.AddMarkupContent(63, "\r\n                ");
                    infoBuilder.AddMarkupContent(64, "<span style=\"font-weight:normal\"> από </span>\r\n                ");
                    infoBuilder.OpenElement(65, "span");
                    infoBuilder.AddAttribute(66, "style", "font-weight:bold");
                    infoBuilder.AddContent(67, YpologismosProgress.SynoloEggrafon);
                    infoBuilder.CloseElement();
                    // The remaining time is shown when either part is positive. For example, 0
                    // minutes and 30 seconds is shown, while 0 and 0 hides the span.
                    if (YpologismosProgress.YpoloipomenosXronosLepta > 0 || YpologismosProgress.YpoloipomenosXronosDeuterolepta > 0)
                    {
                        infoBuilder.OpenElement(68, "span");
                        infoBuilder.AddAttribute(69, "class", "ml-2");
                        infoBuilder.AddMarkupContent(70, "Χρόνος που απομένει: Λεπτά: ");
                        infoBuilder.AddContent(71, YpologismosProgress.YpoloipomenosXronosLepta);
                        infoBuilder.AddMarkupContent(72, " Δευτερόλεπτα: ");
                        infoBuilder.AddContent(73, YpologismosProgress.YpoloipomenosXronosDeuterolepta);
                        infoBuilder.CloseElement();
                    }
                }));
                builder.AddAttribute(74, "ErrorTemplate", (RenderFragment)(errorBuilder =>
                {
                    // Renders one paragraph per error, each with a link that opens that employee's
                    // page in a new tab using ErgazomenosId.
                    foreach (MazikiEnergeiaErrorDto c in YpologismosProgress.Errors)
                    {
                        errorBuilder.OpenElement(75, "p");
                        errorBuilder.AddMarkupContent(76, "\r\n                        Δεν μπόρεσαν να να δημιουργηθούν Παράμετροι για τον Εργαζόμενο με Id ");
                        errorBuilder.AddContent(77, c.ErgazomenosId);
                        errorBuilder.AddMarkupContent(78, "\r\n                        ");
                        errorBuilder.OpenElement(79, "a");
                        errorBuilder.AddAttribute(80, "class", "btn btn-primary btn-sm mb-0 ml-1");
                        errorBuilder.AddAttribute(81, "style", "margin-bottom: 0.15rem !important;padding: 0 0.25rem;");
                        // The URL is built from the error's employee Id. For Id 42 it becomes
                        // /m/Ergazomenos/42.
                        errorBuilder.AddAttribute(82, "href", $"/m/Ergazomenos/{c.ErgazomenosId}");
                        errorBuilder.AddAttribute(83, "target", "_blank");
                        errorBuilder.AddMarkupContent(84, "<i class=\"fas fa-user-edit\"></i>");
                        errorBuilder.CloseElement();
                        errorBuilder.CloseElement();
                    }
                }));
                builder.CloseComponent();
                builder.CloseElement();
            }
        }
    }
}

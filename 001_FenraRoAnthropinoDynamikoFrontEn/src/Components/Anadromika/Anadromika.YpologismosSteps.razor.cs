/*
 * Renders the retroactive-calculation workflow as three step buttons joined by connector lines,
 * all driven by flags on AnadromikaStateService. Step1, Step2 and Step3 each enable their own
 * button. The undo button for a step appears once the next step's flag is set. The calculation
 * undo appears only when the calculation is complete and the record has no payments. Each click
 * goes to a service method, and the undo handlers also receive the matching EventCallback
 * parameter from the parent. A manual retroactive record replaces the whole wizard with a
 * single-button layout.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services.StateServices;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Anadromika;

[Layout(typeof(LayoutChooser))]
public class AnadromikaYpologismosSteps : ComponentBase
{
    /// <summary>
    /// A grey 2px bar, positioned absolutely so that a check icon can sit centred on top of it
    /// inside each connector.
    /// </summary>
    private const string LineMarkup =
        "<div style=\"width: 100%; height: 2px; background-color: #eee; position: absolute;\"></div>";

    /// <summary>
    /// z-index 1 lifts the icon above the absolutely positioned LineMarkup bar.
    /// </summary>
    private const string CheckMarkup =
        "<i class=\"fas fa-check-circle fa-2x k-color-success\" style=\"z-index: 1;\"></i>";

    [Parameter]
    public AnadromikaStateService AnadromikaStateService { get; set; }

    /// <summary>
    /// This callback is not invoked here; it is passed to the service's undo methods. The
    /// manual-mode undo also uses it.
    /// </summary>
    [Parameter]
    public EventCallback OnUndoAnaktisiErgazomenonClicked { get; set; }

    [Parameter]
    public EventCallback OnUndoEpilogiStoicheionClicked { get; set; }

    [Parameter]
    public EventCallback OnUndoYpologismosClicked { get; set; }

    protected override void BuildRenderTree(RenderTreeBuilder builder)
    {
        // Manual mode skips the wizard entirely: it draws its own layout and returns.
        if (AnadromikaStateService.Anadromiko.ChirokinitoAnadromiko)
        {
            BuildChirokinito(builder);
            return;
        }

        // True once the calculation state is Oloklirothike. It keeps both connectors checked and
        // switches the step 3 label, even when the step flags are off.
        var ypologismeno = AnadromikaStateService.Anadromiko.KatastasiYpologismou ==
                           KatastasiYpologismouMisthodosias.Oloklirothike;

        builder.OpenElement(0, "div");
        builder.AddAttribute(1, "class", "d-flex justify-content-between align-items-center mt-1 mb-3");

        // Step 1
        builder.OpenElement(2, "div");
        builder.AddAttribute(3, "class", "d-flex flex-column");
        builder.OpenElement(4, "button");
        // The step is disabled twice: visually by the CSS class and functionally by the disabled
        // attribute. Blazor omits a boolean attribute whose value is false, so the button is
        // clickable only while Step1 is set.
        builder.AddAttribute(5, "class", "btn btn-primary mb-1 mr-2 " + (AnadromikaStateService.Step1 ? "" : "disabled"));
        builder.AddAttribute(6, "type", "button");
        builder.AddAttribute(7, "disabled", !AnadromikaStateService.Step1);
        // Creating the callback with this as the receiver makes the component re-render after the
        // async service call completes.
        builder.AddAttribute(8, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
            async () => await AnadromikaStateService.OnAnaktisiErgazomenonClicked()));
        builder.AddMarkupContent(9, " 1. Ανάκτηση Εργαζομένων ");
        builder.CloseElement();
        // Undoing employee retrieval is offered only once step 2 is active.
        if (AnadromikaStateService.Step2)
        {
            builder.OpenElement(10, "button");
            builder.AddAttribute(11, "class", "btn btn-warning mb-0 mr-2");
            builder.AddAttribute(12, "type", "button");
            builder.AddAttribute(13, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                async () => await AnadromikaStateService.OnUndoAnaktisiErgazomenonClicked(OnUndoAnaktisiErgazomenonClicked)));
            builder.AddMarkupContent(14, " Αναίρεση Ανάκτησης Εργαζομένων ");
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.AddMarkupContent(15, " ");
        builder.OpenElement(16, "div");
        builder.AddAttribute(17, "class", "line-check d-flex align-items-center justify-content-center");
        builder.AddAttribute(18, "style", "flex: 1; position: relative;");
        builder.AddMarkupContent(19, LineMarkup);
        // The first connector shows a check once any later step is active or the calculation has
        // finished.
        if (AnadromikaStateService.Step2 || AnadromikaStateService.Step3 || ypologismeno)
        {
            builder.AddMarkupContent(20, CheckMarkup);
        }
        builder.CloseElement();

        // Step 2
        builder.AddMarkupContent(21, " ");
        builder.OpenElement(22, "div");
        builder.AddAttribute(23, "class", "d-flex flex-column");
        builder.OpenElement(24, "button");
        builder.AddAttribute(25, "class", "btn btn-primary mb-1 mx-2 " + (AnadromikaStateService.Step2 ? "" : "disabled"));
        builder.AddAttribute(26, "type", "button");
        builder.AddAttribute(27, "disabled", !AnadromikaStateService.Step2);
        builder.AddAttribute(28, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
            async () => await AnadromikaStateService.OnEpilogiStoicheionClicked()));
        builder.AddMarkupContent(29, " 2. Επιλογή Στοιχείων ");
        builder.CloseElement();
        if (AnadromikaStateService.Step3)
        {
            builder.OpenElement(30, "button");
            builder.AddAttribute(31, "class", "btn btn-warning mb-0 mx-2");
            builder.AddAttribute(32, "type", "button");
            builder.AddAttribute(33, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                async () => await AnadromikaStateService.OnUndoEpilogiStoicheionClicked(OnUndoEpilogiStoicheionClicked)));
            builder.AddMarkupContent(34, " Αναίρεση Επιλογής Στοιχείων ");
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.AddMarkupContent(35, " ");
        builder.OpenElement(36, "div");
        builder.AddAttribute(37, "class", "line-check d-flex align-items-center justify-content-center");
        builder.AddAttribute(38, "style", "flex: 1; position: relative;");
        builder.AddMarkupContent(39, LineMarkup);
        // The second connector shows a check only once step 3 is active or the calculation has
        // finished, so it can lag behind the first connector.
        if (AnadromikaStateService.Step3 || ypologismeno)
        {
            builder.AddMarkupContent(40, CheckMarkup);
        }
        builder.CloseElement();

        // Step 3
        builder.AddMarkupContent(41, " ");
        builder.OpenElement(42, "div");
        builder.AddAttribute(43, "class", "d-flex flex-column");
        builder.OpenElement(44, "button");
        builder.AddAttribute(45, "class", "btn btn-primary mb-1 mx-2 " + (AnadromikaStateService.Step3 ? "" : "disabled"));
        builder.AddAttribute(46, "type", "button");
        builder.AddAttribute(47, "disabled", !AnadromikaStateService.Step3);
        builder.AddAttribute(48, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
            async () => await AnadromikaStateService.OnYpologismosAnadromikonClicked()));
        // The two labels use separate sequence numbers because they are alternative branches at
        // the same position.
        if (ypologismeno)
        {
            builder.AddContent(49, "3. Υπολογισμός");
        }
        else
        {
            builder.AddContent(50, "3. Έναρξη Υπολογισμού");
        }
        builder.CloseElement();
        // Undoing the calculation requires both a completed calculation and no payments on the
        // retroactive record. Otherwise step 3 shows no undo button at all.
        if (!AnadromikaStateService.AnadromikoHasPlirwmes && ypologismeno)
        {
            builder.OpenElement(51, "button");
            builder.AddAttribute(52, "class", "btn btn-warning mb-0 mx-2");
            builder.AddAttribute(53, "type", "button");
            builder.AddAttribute(54, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                async () => await AnadromikaStateService.OnUndoYpologismosClicked(OnUndoYpologismosClicked)));
            builder.AddMarkupContent(55, " Αναίρεση Υπολογισμού ");
            builder.CloseElement();
        }
        builder.CloseElement();

        builder.CloseElement();
    }

    /// <summary>
    /// Draws the manual layout, using sequence numbers from 56 onward so they do not overlap the
    /// wizard's. If Step1 is set it shows the calculate button. Otherwise it shows the undo button
    /// only when there are no payments. If payments exist, the column renders empty.
    /// </summary>
    private void BuildChirokinito(RenderTreeBuilder builder)
    {
        builder.OpenElement(56, "div");
        builder.AddAttribute(57, "class", "d-flex justify-content-center align-items-center mt-1 mb-3");
        builder.OpenElement(58, "div");
        builder.AddAttribute(59, "class", "d-flex flex-column");
        if (AnadromikaStateService.Step1)
        {
            builder.OpenElement(60, "button");
            builder.AddAttribute(61, "class", "btn btn-primary mb-0 mx-2");
            builder.AddAttribute(62, "type", "button");
            builder.AddAttribute(63, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                async () => await AnadromikaStateService.OnYpologismosChirokinitoClicked()));
            builder.AddMarkupContent(64, " Υπολογισμός Χειροκίνητου Αναδρομικού ");
            builder.CloseElement();
        }
        else if (!AnadromikaStateService.AnadromikoHasPlirwmes)
        {
            builder.OpenElement(65, "button");
            builder.AddAttribute(66, "class", "btn btn-warning mb-0 mr-2");
            builder.AddAttribute(67, "type", "button");
            builder.AddAttribute(68, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                async () => await AnadromikaStateService.OnUndoChirokinitoClicked(OnUndoAnaktisiErgazomenonClicked)));
            builder.AddMarkupContent(69, " Αναίρεση Υπολογισμού Χειροκίνητου Αναδρομικού ");
            builder.CloseElement();
        }
        builder.CloseElement();
        builder.CloseElement();
    }
}

/*
 * Renders the detail view for one employee inside a retroactive calculation, reading everything
 * from the AnadromikaStateService passed in as a parameter. Nothing is drawn until the service has
 * a SelectedErgazomenos. After that, the view shows basic info with a type selector, the
 * installments view, an error box when the employee's status is Sfalma, and a Telerik tab strip
 * whose tabs depend on the calculation's status. Child components are captured by reference while
 * rendering, so a type change from the selector can be written to the service and then pushed to
 * each captured child.
 */
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Services.StateServices;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.Anadromika
{
    [Layout(typeof(LayoutChooser))]
    public class AnadromikoErgazomenosDetail : Microsoft.AspNetCore.Components.ComponentBase
    {
        /// <summary>
        /// These references are filled by AddComponentReferenceCapture during rendering. They stay
        /// null until their child has rendered, and the Synola and Analysi children only render
        /// when the calculation status allows their tabs.
        /// </summary>
        private AnadromikaSynolaErgazomenouList AnadromikaSynolaErgazomenouList;
        private AnadromikaAnalysi AnadromikaAnalysi;
        private AndromikoErgazomenosDoseisView AndromikoErgazomenosDoseisView;

        /// <summary>
        /// BuildRenderTree dereferences this service with no null check, so it must be supplied
        /// before the first render.
        /// </summary>
        [Parameter]
        public AnadromikaStateService AnadromikaStateService { get; set; }
        /// <summary>
        /// Stores the new type in the shared service first, so children that read the service
        /// already see it when notified. The installments view is called synchronously and the
        /// other two are awaited one after another. Each child whose reference is still null is
        /// skipped.
        /// </summary>
        async Task OnTyposAnadromikouFilterChanged(int selectedTypos)
        {
            // Casting an int to the enum does no range check, so any integer from the selector is
            // stored as is.
            AnadromikaStateService.TyposAnadromikouFilter = (TyposAnadromikon)selectedTypos;

            if (AndromikoErgazomenosDoseisView != null)
            {
                AndromikoErgazomenosDoseisView.OnTyposFilterChanged(selectedTypos);
            }

            if (AnadromikaSynolaErgazomenouList != null)
            {
                await AnadromikaSynolaErgazomenouList.OnTyposFilterChanged(selectedTypos);
            }

            if (AnadromikaAnalysi != null)
            {
                await AnadromikaAnalysi.OnTyposFilterChanged(selectedTypos);
            }
        }

        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // Without a selected employee the component renders nothing at all.
            if (AnadromikaStateService.SelectedErgazomenos != null)
            {
                // The sequence numbers are fixed literals that Blazor's diffing uses to match
                // frames between renders, so each must stay unique and stable for its position in
                // this method.
                builder.OpenElement(0, "div");
                builder.AddAttribute(1, "class", "row form-group");
                builder.OpenComponent<ErgazomenosBasicInfo>(2);
                builder.AddAttribute(3, "Model", AnadromikaStateService.SelectedErgazomenos);
                builder.AddAttribute(4, "Class", "col-xl-4 d-flex");
                builder.AddAttribute(5, "IsAnadromikoView", true);
                // The selector's initial value comes from the calculation's Typos, and Anadromiko
                // is dereferenced here without a null check.
                builder.AddAttribute(6, "SelectedTyposAnadromikou", AnadromikaStateService.Anadromiko.Typos);
                builder.AddAttribute(7, "TyposAnadromikouChanged",
                    EventCallback.Factory.Create<int>(this, async (int selectedTypos) => await OnTyposAnadromikouFilterChanged(selectedTypos)));
                builder.CloseComponent();
                builder.AddMarkupContent(8, "\r\n        \r\n        ");
                builder.OpenComponent<AndromikoErgazomenosDoseisView>(9);
                builder.AddAttribute(10, "AnadromikaStateService", AnadromikaStateService);
                builder.AddAttribute(11, "Class", "row col-xl-8");
                builder.AddComponentReferenceCapture(12, component => AndromikoErgazomenosDoseisView = (AndromikoErgazomenosDoseisView)component);
                builder.CloseComponent();
                builder.CloseElement();

                // The error box appears only when the selected employee record exists and its
                // Katastasi is Sfalma. The null-conditional operators make a missing record simply
                // hide the box.
                if (AnadromikaStateService?.SelectedAnadromikoErgazomenos?.Katastasi == KatastasiAnadromikouErgazomenou.Sfalma)
                {
                    builder.OpenElement(13, "div");
                    builder.AddAttribute(14, "class", "row form-group");
                    builder.OpenElement(15, "div");
                    builder.AddAttribute(16, "class", "col-md-12");
                    builder.AddMarkupContent(17, "<label>Σφάλμα</label>\r\n                ");
                    builder.OpenElement(18, "textarea");
                    builder.AddAttribute(19, "class", "form-control w-100");
                    // Two-way binding of the error text: the value is formatted for the textarea,
                    // and on change the binder writes the string back to
                    // SelectedAnadromikoErgazomenos.Sfalma.
                    builder.AddAttribute(20, "value", BindConverter.FormatValue(AnadromikaStateService.SelectedAnadromikoErgazomenos.Sfalma, null));
                    builder.AddAttribute<ChangeEventArgs>(21, "onchange", EventCallback.Factory.CreateBinder(this,
                        (string value) => AnadromikaStateService.SelectedAnadromikoErgazomenos.Sfalma = value,
                        AnadromikaStateService.SelectedAnadromikoErgazomenos.Sfalma, null));
                    // This tells the renderer that the browser itself updates the value attribute,
                    // so the edited text is not overwritten during diffing.
                    builder.SetUpdatesAttributeName("value");
                    builder.CloseElement();
                    builder.CloseElement();
                    builder.CloseElement();
                }

                // Tab visibility follows the calculation state. Σύνολα and Πληρωμές need status
                // OlokliromenosYpologismos, Μισθοδοσίες needs any status plus
                // ChirokinitoAnadromiko false, Ανάλυση needs both, and Σχετικά Αναδρομικά always
                // shows. For example, a completed calculation with ChirokinitoAnadromiko true
                // shows Σύνολα, Πληρωμές and Σχετικά Αναδρομικά. A null status shows only Σχετικά
                // Αναδρομικά.
                builder.OpenComponent<TelerikTabStrip>(22);
                builder.AddAttribute(23, "ChildContent", (RenderFragment)(tabs =>
                {
                    var anadromiko = AnadromikaStateService.Anadromiko;

                    if (anadromiko.KatastasiAnadromikou == KatastasiYpologismouAnadromikou.OlokliromenosYpologismos)
                    {
                        tabs.OpenComponent<TabStripTab>(24);
                        tabs.AddAttribute(25, "Title", "Σύνολα");
                        tabs.AddAttribute(26, "ChildContent", (RenderFragment)(tab =>
                        {
                            tab.OpenComponent<AnadromikaSynolaErgazomenouList>(27);
                            tab.AddAttribute(28, "AnadromikaStateService", AnadromikaStateService);
                            tab.AddComponentReferenceCapture(29, component => AnadromikaSynolaErgazomenouList = (AnadromikaSynolaErgazomenouList)component);
                            tab.CloseComponent();
                        }));
                        tabs.CloseComponent();
                    }

                    // HasValue is needed because KatastasiAnadromikou is nullable; a calculation
                    // without a status gets no Μισθοδοσίες tab.
                    if (anadromiko.KatastasiAnadromikou.HasValue && !anadromiko.ChirokinitoAnadromiko)
                    {
                        tabs.OpenComponent<TabStripTab>(30);
                        tabs.AddAttribute(31, "Title", "Μισθοδοσίες");
                        tabs.AddAttribute(32, "ChildContent", (RenderFragment)(tab =>
                        {
                            // Lists calculation rows of type
                            // AnadromikoErgazomenosYpologismosListDto in Anadromiko mode, narrowed
                            // to this calculation's Id and the selected employee.
                            tab.OpenComponent<YMErgazomenoiList<AnadromikoErgazomenosYpologismosListDto>>(33);
                            tab.AddAttribute(34, "AnadromikoId", (int?)AnadromikaStateService.Anadromiko.Id);
                            tab.AddAttribute(35, "Mode", YpologismosMisthodosiasErgazomenoiListMode.Anadromiko);
                            tab.AddAttribute(36, "ErgazomenosId", AnadromikaStateService.SelectedErgazomenosId);
                            tab.CloseComponent();
                        }));
                        tabs.CloseComponent();
                    }

                    if (anadromiko.KatastasiAnadromikou == KatastasiYpologismouAnadromikou.OlokliromenosYpologismos && !anadromiko.ChirokinitoAnadromiko)
                    {
                        tabs.OpenComponent<TabStripTab>(37);
                        tabs.AddAttribute(38, "Title", "Ανάλυση");
                        tabs.AddAttribute(39, "ChildContent", (RenderFragment)(tab =>
                        {
                            tab.OpenComponent<AnadromikaAnalysi>(40);
                            tab.AddAttribute(41, "AnadromikaStateService", AnadromikaStateService);
                            tab.AddComponentReferenceCapture(42, component => AnadromikaAnalysi = (AnadromikaAnalysi)component);
                            tab.CloseComponent();
                        }));
                        tabs.CloseComponent();
                    }

                    if (anadromiko.KatastasiAnadromikou == KatastasiYpologismouAnadromikou.OlokliromenosYpologismos)
                    {
                        tabs.OpenComponent<TabStripTab>(43);
                        tabs.AddAttribute(44, "Title", "Πληρωμές");
                        tabs.AddAttribute(45, "ChildContent", (RenderFragment)(tab =>
                        {
                            // Uses the same generic list with
                            // YpologismosMisthodosiasErgazomenosListDto rows and the same
                            // calculation, employee and mode filters; only the row type differs
                            // from the Μισθοδοσίες tab.
                            tab.OpenComponent<YMErgazomenoiList<YpologismosMisthodosiasErgazomenosListDto>>(46);
                            tab.AddAttribute(47, "AnadromikoId", (int?)AnadromikaStateService.Anadromiko.Id);
                            tab.AddAttribute(48, "ErgazomenosId", AnadromikaStateService.SelectedErgazomenosId);
                            tab.AddAttribute(49, "Mode", YpologismosMisthodosiasErgazomenoiListMode.Anadromiko);
                            tab.CloseComponent();
                        }));
                        tabs.CloseComponent();
                    }

                    tabs.OpenComponent<TabStripTab>(50);
                    tabs.AddAttribute(51, "Title", "Σχετικά Αναδρομικά");
                    tabs.AddAttribute(52, "ChildContent", (RenderFragment)(tab =>
                    {
                        // SxetikaAnadromika set to true asks the grouped list for related
                        // calculations, using the same shared state service.
                        tab.OpenComponent<AnadromikaErgazomenoiGroupedList>(53);
                        tab.AddAttribute(54, "AnadromikaStateService", AnadromikaStateService);
                        tab.AddAttribute(55, "SxetikaAnadromika", true);
                        tab.CloseComponent();
                    }));
                    tabs.CloseComponent();
                }));
                builder.CloseComponent();
            }
        }
    }
}

/*
 * A routable Blazor page that shows one employee scoring record, looked up by the integer id in
 * the URL, together with its related records, the parent scoring and an employee snapshot.
 * Initialization first fetches the related records; the first of them supplies the employee id,
 * scoring id and calculation date, and these three values gate the two later fetches. The page is
 * built by hand in BuildRenderTree, which reads the shared properties on every render. Its null
 * checks let the outer card draw before any data arrives. Two helper fragments fill the employee
 * and scoring fieldsets, and the tab strip gets one tab per related record.
 */
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Telerik.Blazor.Components;
using Layout = FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared.LayoutChooser;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Moriodotiseis
{
    /// <summary>
    /// Only authenticated users reach the page, and the ":int" route constraint means a non-integer
    /// segment never matches this route.
    /// </summary>
    [Authorize]
    [Layout(typeof(Layout))]
    [Route("/MoriodotiseisErgazomenoi/{MoriodotisiErgazomenosId:int}")]
    public class MoriodotiseisErgazomenoiDetail : ComponentBase
    {
        /// <summary>
        /// Filled from the route segment before OnInitializedAsync runs, so it is available when
        /// the first fetch starts.
        /// </summary>
        [Parameter]
        public int MoriodotisiErgazomenosId { get; set; }

        /// <summary>
        /// The four services are injected by the framework before initialization.
        /// </summary>
        [Inject] MoriodotiseisErgazomenoiHttpService _moriodotiseisErgazomenoiHttpService { get; set; }
        [Inject] ErgazomenosProsopikoHttpService _ergazomenosHttpService { get; set; }
        [Inject] MoriodotiseisHttpService _moriodotiseisHttpService { get; set; }
        [Inject] IProsopikoAppStateService _appStateSrv { get; set; }

        /// <summary>
        /// Result of the first fetch. Only its first element feeds the employee, scoring and date
        /// lookups, while every element gets its own tab.
        /// </summary>
        public List<MoriodotisiErgazomenosDetailDto> Models { get; set; }
        public MoriodotisiDetailDto Moriodotisi { get; set; }
        public ErgazomenosSnapshotDto Ergazomenos { get; set; }
        /// <summary>
        /// Passed to EgLoader on each render; it is set true only for the length of
        /// InitializeComponent.
        /// </summary>
        public bool IsLoading { get; set; }
        /// <summary>
        /// Both ids stay null when Models is null or empty, or when the first record lacks them.
        /// The back link and the later fetches depend on that.
        /// </summary>
        public int? MoriodotisiId { get; set; }
        public int? ErgazomenosId { get; set; }

        /// <summary>
        /// Blazor renders once when this method yields at its first await, and again when it
        /// completes. The first render therefore sees IsLoading true and every data property still
        /// null.
        /// </summary>
        protected override async Task OnInitializedAsync()
        {
            await InitializeComponent();
        }

        /// <summary>
        /// The three fetches run one after another: the second and third need values taken from the
        /// first.
        /// </summary>
        private async Task InitializeComponent()
        {
            IsLoading = true;
            Models = await _moriodotiseisErgazomenoiHttpService.GetMoriodotisiErgazomenosMeSxetizomenes(MoriodotisiErgazomenosId);
            DateTime? ImerominiaPouAfora = Models?.FirstOrDefault()?.MoriodotisiImerominiaYpologismou;
            ErgazomenosId = Models?.FirstOrDefault()?.ErgazomenosId;
            MoriodotisiId = Models?.FirstOrDefault()?.MoriodotisiId;
            if (!MoriodotisiId.HasValue || !ErgazomenosId.HasValue || !ImerominiaPouAfora.HasValue)
            {
                IsLoading = false;
                return;
            }
            Moriodotisi = await _moriodotiseisHttpService.GetById(MoriodotisiId.Value);
            var request = new ErgazomenosWithDateRequest()
            {
                ErgazomenosId = ErgazomenosId.Value,
                ImerominiaPouAfora = ImerominiaPouAfora.Value,
            };
            Ergazomenos = await _ergazomenosHttpService.GetErgazomenosProsopikoSnapshot(request);
            IsLoading = false;
        }

        /// <summary>
        /// Every call uses a fixed sequence number tied to its position in the code. The renderer
        /// diffs successive trees by these numbers, so a new call needs its own constant, not a
        /// computed one.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            // The title appears only after the scoring is loaded; before that, no PageTitle is
            // emitted.
            if (Moriodotisi != null)
            {
                builder.OpenComponent<PageTitle>(0);
                builder.AddAttribute(1, "ChildContent", (RenderFragment)(titleBuilder =>
                {
                    titleBuilder.AddMarkupContent(2, "Μοριοδότηση Εργαζομένου ");
                    titleBuilder.AddContent(3, Moriodotisi.Id);
                }));
                builder.CloseComponent();
            }

            builder.OpenElement(4, "section");
            builder.OpenElement(5, "div");
            builder.AddAttribute(6, "class", "card");

            builder.OpenElement(7, "div");
            builder.AddAttribute(8, "class", "card-header gradient-header py-1 d-flex align-items-center justify-content-between");
            builder.OpenElement(9, "div");
            builder.AddAttribute(10, "class", "d-flex align-items-center");
            // For a MoriodotisiId of 12, the back link points to /Moriodotiseis/Edit/12. With no
            // id, the arrow is left out.
            if (MoriodotisiId.HasValue)
            {
                builder.OpenElement(11, "a");
                builder.AddAttribute(12, "class", "btn btn-outline-light btn-sm mr-1 mb-0");
                builder.AddAttribute(13, "href", $"/Moriodotiseis/Edit/{MoriodotisiId}");
                // AddMarkupContent writes its string as raw HTML, while AddContent encodes its
                // value as text. The icon tags therefore need the markup call.
                builder.AddMarkupContent(14, "<i class=\"fas fa-long-arrow-alt-left fa-2x px-2\"></i>");
                builder.CloseElement();
            }
            builder.OpenElement(15, "h4");
            builder.AddAttribute(16, "class", "card-title py-1 my-auto mr-auto");
            builder.AddMarkupContent(17, "<i class=\"fas fa-file-alt\"></i>\r\n                    ");
            builder.AddContent(18, UIUtils.PageHeaderTitle("Μοριοδότησης Εργαζομένου", "", false));
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(19, "\r\n        ");

            builder.OpenElement(20, "div");
            builder.AddAttribute(21, "class", "card-body");
            builder.OpenComponent<EgLoader>(22);
            builder.AddAttribute(23, "IsLoading", (object)IsLoading);
            builder.CloseComponent();
            builder.AddMarkupContent(24, "\r\n            ");

            builder.OpenElement(25, "div");
            builder.AddAttribute(26, "class", "d-flex align-items-stretch justify-content-between flex-wrap mb-2");

            builder.OpenElement(27, "div");
            builder.AddAttribute(28, "class", "flex-grow-1 mr-1");
            builder.OpenComponent<EgFieldSet>(29);
            builder.AddAttribute(30, "Label", (object)"Στοιχεία Εργαζομένου");
            builder.AddAttribute(31, "Class", (object)"h-100");
            // The method group becomes a RenderFragment that runs when EgFieldSet renders it. It
            // reads Ergazomenos at that moment, not when the cast happens.
            builder.AddAttribute(32, "Content", (RenderFragment)BuildErgazomenosContent);
            builder.CloseComponent();
            builder.CloseElement();
            builder.AddMarkupContent(72, "\r\n                    ");

            builder.OpenElement(73, "div");
            builder.AddAttribute(74, "class", "mr-l");
            builder.OpenComponent<EgFieldSet>(75);
            builder.AddAttribute(76, "Label", (object)"Στοιχεία Μοριοδότησης");
            builder.AddAttribute(77, "Class", (object)"h-100");
            builder.AddAttribute(78, "Content", (RenderFragment)BuildMoriodotisiContent);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();

            // A null list renders no tab strip, while an empty list renders a strip with no tabs.
            if (Models != null)
            {
                builder.OpenComponent<TelerikTabStrip>(92);
                builder.AddAttribute(93, "ChildContent", (RenderFragment)(tabsBuilder =>
                {
                    // Each tab reuses sequence numbers 94 to 98 and has no key, so on re-render
                    // the tabs are matched by their position in Models.
                    foreach (var model in Models)
                    {
                        tabsBuilder.OpenComponent<TabStripTab>(94);
                        // The tab title is the description that EnumHelper returns for the
                        // record's EidosThesis value.
                        tabsBuilder.AddAttribute(95, "Title", (object)EnumHelper.GetDescription(model.EidosThesis));
                        // The foreach variable is fresh on each pass, so each tab's lambda
                        // captures its own model.
                        tabsBuilder.AddAttribute(96, "ChildContent", (RenderFragment)(tabBuilder =>
                        {
                            tabBuilder.OpenComponent<MoriodotisiErgazomenosSingleDetail>(97);
                            tabBuilder.AddAttribute(98, "Model", model);
                            tabBuilder.CloseComponent();
                        }));
                        tabsBuilder.CloseComponent();
                    }
                }));
                builder.CloseComponent();
            }

            // These close the card body, the card and the section, in that order, to balance the
            // opens above.
            builder.CloseElement();
            builder.CloseElement();
            builder.CloseElement();
        }

        /// <summary>
        /// With no snapshot, the fragment adds nothing, and the fieldset shows only its label.
        /// </summary>
        private void BuildErgazomenosContent(RenderTreeBuilder builder)
        {
            if (Ergazomenos == null)
            {
                return;
            }

            builder.OpenElement(33, "div");
            builder.AddAttribute(34, "class", "d-flex flex-column");

            builder.OpenElement(35, "div");
            builder.AddAttribute(36, "class", "d-flex align-items-center justify-content-between");
            builder.OpenElement(37, "span");
            builder.AddAttribute(38, "class", "d-flex align-items-center");
            builder.AddMarkupContent(39, "<b>Επώνυμο:</b> ");
            builder.AddContent(40, Ergazomenos.Eponimo);
            builder.AddMarkupContent(41, " \r\n                                                ");
            builder.OpenElement(42, "div");
            builder.AddAttribute(43, "class", "ml-1");
            builder.OpenComponent<ErgazomenosNavigation>(44);
            builder.AddAttribute(45, "ErgazomenosId", (int?)Ergazomenos.ErgazomenosId);
            builder.CloseComponent();
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(46, "\r\n                                            ");
            builder.OpenElement(47, "span");
            builder.AddMarkupContent(48, "<b>Όνομα:</b> ");
            builder.AddContent(49, Ergazomenos.Onoma);
            builder.CloseElement();
            builder.AddMarkupContent(50, "\r\n                                            ");
            builder.OpenElement(51, "span");
            builder.AddMarkupContent(52, "<b>Όνομα Πατρός:</b> ");
            builder.AddContent(53, Ergazomenos.OnomaPatros);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(54, "\r\n                                        ");

            builder.OpenElement(55, "div");
            builder.AddAttribute(56, "class", "d-flex align-items-center justify-content-between");
            builder.OpenElement(57, "span");
            builder.AddMarkupContent(58, "<b>Κωδικός:</b> ");
            builder.AddContent(59, Ergazomenos.Kodikos);
            builder.CloseElement();
            builder.AddMarkupContent(60, "\r\n                                            ");
            builder.OpenElement(61, "span");
            builder.AddMarkupContent(62, "<b>ΑΦΜ:</b> ");
            builder.AddContent(63, Ergazomenos.Afm);
            builder.CloseElement();
            builder.AddMarkupContent(64, "\r\n                                            ");
            builder.OpenElement(65, "span");
            builder.AddMarkupContent(66, "<b>ΑΜΚΑ:</b> ");
            builder.AddContent(67, Ergazomenos.Amka);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(68, "\r\n                                        ");

            // TopothetiseisPerigrafi is shown as encoded text through AddContent, whatever
            // characters it holds.
            builder.OpenElement(69, "div");
            builder.AddMarkupContent(70, "<b>Τοποθετήσεις:</b> ");
            builder.AddContent(71, Ergazomenos.TopothetiseisPerigrafi);
            builder.CloseElement();

            builder.CloseElement();
        }

        /// <summary>
        /// Follows the same early-return rule as the employee fragment: nothing is drawn until
        /// Moriodotisi is loaded.
        /// </summary>
        private void BuildMoriodotisiContent(RenderTreeBuilder builder)
        {
            if (Moriodotisi == null)
            {
                return;
            }

            builder.OpenElement(79, "div");
            builder.AddAttribute(80, "class", "d-flex flex-column");

            builder.OpenElement(81, "div");
            builder.AddAttribute(82, "class", "d-flex align-items-center justify-content-between");
            builder.OpenElement(83, "span");
            builder.AddMarkupContent(84, "<b>Περιγραφή:</b> ");
            builder.AddContent(85, Moriodotisi.Perigrafi);
            builder.CloseElement();
            builder.CloseElement();
            builder.AddMarkupContent(86, "\r\n                                        ");

            builder.OpenElement(87, "div");
            builder.AddAttribute(88, "class", "d-flex align-items-center justify-content-between");
            builder.OpenElement(89, "span");
            builder.AddMarkupContent(90, "<b>Ημ. Υπολογισμού:</b> ");
            // Day and month use two digits and the year four. The "/" in a custom format string is
            // replaced by the current culture's date separator.
            builder.AddContent(91, Moriodotisi.ImerominiaYpologismou.ToString("dd/MM/yyyy"));
            builder.CloseElement();
            builder.CloseElement();

            builder.CloseElement();
        }
    }
}

/*
 * Blazor component that fetches one employee's leave limits for a selected year and renders them
 * as a five-column table. OnInitialized sets the starting year and the navigation window from the
 * app options. OnParametersSetAsync reloads only when the employee id changes or ForceLoadData is
 * set, then shows or hides the row of counted totals. Every load goes through
 * LoadOriaAdeionEtousErgazomenou, which stores the response, clears the loading flag and hands the
 * response to the parent through OnOriaTableCreated. The year buttons move SelectedEtos by one and
 * reload, and BuildRenderTree draws the table from the stored response, skipping rows marked
 * hidden.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Components.Ergazomenos
{
    [Authorize]
    [Layout(typeof(LayoutChooser))]
    public class ErgazomenosOriaAdeion : ComponentBase
    {
        #region Private Fields

        /// <summary>
        /// Leave-type label compared by exact string equality against each row's EidosAdeias. The
        /// first matching row has its IsHidden flag driven by ShowSynolaPouPrometrontaiRow.
        /// </summary>
        private const string SynoloPouPrometrontaiEidosAdeias = "Σύνολο Αναρρωτικών Έτους που Προσμετρώνται";

        /// <summary>
        /// Employee id of the last load. It starts as null, so a first render whose ErgazomenosId
        /// is also null triggers no load unless ForceLoadData is true.
        /// </summary>
        private int? _ergazomenosId;

        #endregion

        #region Parameters

        [Parameter]
        public bool IsKiosk { get; set; }

        [Parameter]
        public int? ErgazomenosId { get; set; }

        /// <summary>
        /// The default is taken when the component is constructed. This date sets the starting year
        /// and both navigation bounds, and it is sent to the service as ImerominiaElegxouOrion.
        /// </summary>
        [Parameter]
        public DateTime ImerominiaElegxou { get; set; } = DateTime.Now;

        [Parameter]
        public DateTime? ImerominiaElegxouEos { get; set; }

        /// <summary>
        /// When true, every parameter update reloads the data and resets the year to the check
        /// date's year, which discards any year the user moved to.
        /// </summary>
        [Parameter]
        public bool ForceLoadData { get; set; }

        /// <summary>
        /// Raised after every load, including the empty response built when no positive employee id
        /// is present.
        /// </summary>
        [Parameter]
        public EventCallback<OriaAdeionErgazomenouResponse> OnOriaTableCreated { get; set; }

        [Parameter]
        public bool ShowSynolaPouPrometrontaiRow { get; set; }

        [Parameter]
        public bool ShowHeader { get; set; }

        #endregion

        #region Services

        [Inject]
        private AitisiAdeiasHttpService _aitisiAdeiasHttpService { get; set; }

        [Inject]
        private IProsopikoAppStateService _appStateSrv { get; set; }

        #endregion

        #region Properties

        /// <summary>
        /// Null when the state service or its options are missing. Every reader here uses
        /// null-conditional access or a fallback.
        /// </summary>
        public AdeiesOptions AdeiesOptions => _appStateSrv?.ProsopikoFrontEndOptions?.AdeiesOptions;

        public bool IsLoading { get; set; } = false;

        public OriaAdeionErgazomenouResponse OriaAdeionAitisisResponse { get; set; } = null;

        public int SelectedEtos { get; set; }

        public int MaxDiastimaSeMinesPouDexomasteAitiseisAdeion { get; set; }

        public GetOriaErgazomenouRequest OriaTableRequest { get; set; }

        /// <summary>
        /// Forward navigation is allowed while the year of the check date plus the allowed months
        /// is after the selected year. Example: check date 15/11/2024 plus 3 months gives
        /// 15/02/2025; year 2025 &gt; 2024 is true, and after moving to 2025 the test 2025 &gt;
        /// 2025 is false. With 0 months, the user can never move past the check year.
        /// </summary>
        public bool CanNavigateToEpomenoEtos { get { return ImerominiaElegxou.AddMonths(MaxDiastimaSeMinesPouDexomasteAitiseisAdeion).Year > SelectedEtos; } }

        /// <summary>
        /// Backward navigation is allowed while the selected year is at or after the check year.
        /// With a check year of 2024, the user can go from 2024 to 2023 but no further, so one year
        /// back is the lowest reachable.
        /// </summary>
        public bool CanNavigateToProigoumenoEtos { get { return SelectedEtos >= ImerominiaElegxou.Year; } }

        #endregion

        #region Lifecycle

        /// <summary>
        /// Runs before the first OnParametersSetAsync, with parameters already assigned. The month
        /// window falls back to 0 when the options or the setting are absent.
        /// </summary>
        protected override void OnInitialized()
        {
            SelectedEtos = ImerominiaElegxou.Year;
            MaxDiastimaSeMinesPouDexomasteAitiseisAdeion = AdeiesOptions?.MaxDiastimaSeMinesPouDexomasteAitiseisAdeion ?? 0;
        }

        /// <summary>
        /// Reloads only on a changed employee id or when forced, so re-renders caused by the
        /// parent's other parameters do not refetch. Each reload starts again at the check date's
        /// year.
        /// </summary>
        protected override async Task OnParametersSetAsync()
        {
            if (_ergazomenosId != ErgazomenosId || ForceLoadData)
            {
                _ergazomenosId = ErgazomenosId;
                SelectedEtos = ImerominiaElegxou.Year;

                await LoadOriaAdeionEtousErgazomenou();
            }

            // Runs after every parameter update, even without a reload, so toggling
            // ShowSynolaPouPrometrontaiRow affects the rows already loaded. The flag is set on the
            // row object inside the stored response, and only the first matching row is changed.
            var synoloPouPrometrontai = OriaAdeionAitisisResponse?.Oria?.FirstOrDefault(o => o.EidosAdeias == SynoloPouPrometrontaiEidosAdeias);
            if (synoloPouPrometrontai is not null)
                synoloPouPrometrontai.IsHidden = !ShowSynolaPouPrometrontaiRow;
        }

        #endregion

        #region Service Calls

        /// <summary>
        /// Called from the lifecycle and from the year buttons. Blazor renders when the awaited
        /// service call yields, so the loader sees IsLoading as true while the request is pending.
        /// </summary>
        private async Task LoadOriaAdeionEtousErgazomenou()
        {
            IsLoading = true;

            // The lifted comparison is false for null, so a null, zero or negative id skips the
            // HTTP call and produces an empty response.
            if (ErgazomenosId > 0)
            {
                // A new request is built on every load. The header later reads its
                // ImerominiaElegxouOrion to show the date the limits reflect. The year travels
                // separately as the first argument of the service call.
                OriaTableRequest = new GetOriaErgazomenouRequest()
                {
                    ErgazomenosId = ErgazomenosId.Value,
                    ImerominiaElegxouOrion = ImerominiaElegxou,
                    EosImerominia = ImerominiaElegxouEos,
                };

                OriaAdeionAitisisResponse = await _aitisiAdeiasHttpService.GetOriaAdeionEtousErgazomenou(SelectedEtos, OriaTableRequest);
            }
            else
            {
                // An empty response makes the body render the single "no limits" row, because the
                // visible-row count check below gives no positive count.
                OriaAdeionAitisisResponse = new OriaAdeionErgazomenouResponse();
            }

            // If the service call throws, the exception propagates. In that case IsLoading stays
            // true and the parent callback is not raised.
            IsLoading = false;
            await OnOriaTableCreated.InvokeAsync(OriaAdeionAitisisResponse);
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Takes pace as +1 or -1 from the header buttons. No range check is done here; the limits
        /// come only from the buttons' disabled state computed by CanNavigateTo*.
        /// </summary>
        private async Task OnChangeEtosClicked(int pace)
        {
            SelectedEtos = SelectedEtos + pace;

            await LoadOriaAdeionEtousErgazomenou();
        }

        #endregion

        #region Rendering

        /// <summary>
        /// Builds the markup by hand. Each sequence number is tied to one call site so the diff can
        /// match frames between renders, which is why the loop repeats the same numbers for every
        /// row. The outer section is always emitted, even when its content is empty.
        /// </summary>
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            builder.OpenElement(0, "section");
            // Adds the kiosk styling class only in kiosk mode; otherwise the class attribute is an
            // empty string.
            builder.AddAttribute(1, "class", IsKiosk ? "oria-kiosk" : "");

            // Without an employee id, only the empty section is rendered, with no card, header or
            // table.
            if (ErgazomenosId.HasValue)
            {
                builder.OpenElement(2, "div");
                builder.AddAttribute(3, "class", "card mt-0 mb-0");

                if (ShowHeader)
                {
                    builder.OpenElement(4, "h6");
                    builder.AddAttribute(5, "class", "taldevel-underlined-panel-header");
                    builder.AddMarkupContent(6, "<span>Όρια Αδειών Εργαζομένου</span>");

                    // The option chooses between two headers: a note showing the date the limits
                    // reflect, or year navigation. A missing option object counts as false, which
                    // shows the navigation.
                    if (AdeiesOptions?.TaOriaAdeionErgazomenouMesaStinAitisiAdeiasApeikonizontaiStinImerominiaAitisis ?? false)
                    {
                        // OriaTableRequest stays null until a load with a positive employee id
                        // runs, so before that the date note is left out.
                        if (OriaTableRequest is not null)
                        {
                            builder.OpenElement(7, "div");
                            builder.AddAttribute(8, "class", "d-flex");
                            builder.AddMarkupContent(9, "<span class=\"text-danger\" style=\"font-size:0.9rem;line-height:1rem;\"><b>*</b></span>\r\n                                ");
                            builder.OpenElement(10, "small");
                            builder.AddAttribute(11, "class", "text-secondary");
                            builder.AddAttribute(12, "style", "font-size:0.7rem;font-style:italic");
                            builder.AddMarkupContent(13, "\r\n                                    όπως είναι διαμορφωμένα στις ");
                            builder.OpenElement(14, "b");
                            // Shows the check date sent in the last request, formatted
                            // day/month/year, not the selected year.
                            builder.AddContent(15, OriaTableRequest.ImerominiaElegxouOrion.ToString("dd/MM/yyyy"));
                            builder.CloseElement();
                            builder.CloseElement();
                            builder.CloseElement();
                        }
                    }
                    else
                    {
                        builder.OpenElement(16, "div");
                        builder.AddAttribute(17, "class", "d-flex justify-content-end align-items-center");

                        builder.OpenElement(18, "button");
                        builder.AddAttribute(19, "class", "btn btn-flat-primary p-0 m-0");
                        // Blazor leaves out a boolean attribute when its value is false, so the
                        // button is enabled exactly when CanNavigateToProigoumenoEtos is true.
                        builder.AddAttribute(20, "disabled", !CanNavigateToProigoumenoEtos);
                        builder.AddAttribute(21, "type", "button");
                        // The callback is created with this component as receiver, so the
                        // component re-renders after the reload finishes and the new year and rows
                        // appear.
                        builder.AddAttribute(22, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnChangeEtosClicked(-1)));
                        builder.AddMarkupContent(23, "<i class=\"fas fa-chevron-circle-left text-primary\" style=\"cursor: pointer;\"></i>");
                        builder.CloseElement();

                        builder.AddMarkupContent(24, "\r\n\r\n                            ");
                        builder.OpenElement(25, "span");
                        builder.AddAttribute(26, "class", "mx-1");
                        builder.AddAttribute(27, "style", "font-size: 0.9rem;");
                        builder.AddContent(28, SelectedEtos);
                        builder.CloseElement();
                        builder.AddMarkupContent(29, "\r\n\r\n                            ");

                        builder.OpenElement(30, "button");
                        builder.AddAttribute(31, "class", "btn btn-flat-primary p-0 m-0");
                        builder.AddAttribute(32, "type", "button");
                        builder.AddAttribute(33, "disabled", !CanNavigateToEpomenoEtos);
                        builder.AddAttribute(34, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this, () => OnChangeEtosClicked(1)));
                        builder.AddMarkupContent(35, "<i class=\"fas fa-chevron-circle-right text-primary\" style=\"cursor: pointer;\"></i>");
                        builder.CloseElement();

                        builder.CloseElement();
                    }

                    // Closes the h6 opened for the header, after whichever variant was rendered.
                    builder.CloseElement();
                }

                builder.OpenElement(36, "div");
                builder.AddAttribute(37, "class", "p-0");

                // The loader receives the current IsLoading value on each render. It sits above
                // the table rather than replacing it.
                builder.OpenComponent<EgLoader>(38);
                builder.AddAttribute(39, "IsLoading", IsLoading);
                builder.CloseComponent();

                builder.AddMarkupContent(40, "\r\n                ");
                builder.OpenElement(41, "div");
                builder.AddAttribute(42, "class", "table-responsive");
                builder.OpenElement(43, "table");
                builder.AddAttribute(44, "class", "table table-bordered table-sm mb-0");
                builder.AddAttribute(45, "style", "text-align:center");
                builder.AddMarkupContent(46, "<thead><tr><th style=\"width: 40%;\">Είδος Αδείας</th>\r\n                                <th style=\"width: 15%;\">Όριο</th>\r\n                                <th style=\"width: 15%;\">Εγκεκριμένες</th>\r\n                                <th style=\"width: 15%;\">Εκκρεμείς</th>\r\n                                <th style=\"width: 15%;\">Υπολοιπόμενες</th></tr></thead>\r\n                        ");
                builder.OpenElement(47, "tbody");

                // Takes this branch only when at least one row is visible. A null Oria gives a
                // null count, which compares false, so a null list and a list where every row is
                // hidden both fall through to the fallback row.
                if (OriaAdeionAitisisResponse?.Oria?.Count(o => !o.IsHidden) > 0)
                {
                    foreach (var orio in OriaAdeionAitisisResponse.Oria)
                    {
                        // Hidden rows, such as the counted-totals row when it is switched off,
                        // produce no markup at all.
                        if (orio.IsHidden)
                            continue;

                        // Whether the leave type has a limit. The answer controls the management
                        // link, the overrun warnings and how the remaining column is formatted.
                        var requiresOrio = AdeiaExtensions.TyposAdeiasRequiresOrio(orio.TyposAdeias);

                        builder.OpenElement(48, "tr");

                        // Eidos adeias
                        builder.OpenElement(49, "td");
                        builder.AddAttribute(50, "class", "text-left");
                        builder.OpenElement(51, "div");
                        builder.AddAttribute(52, "class", "d-flex flex-column");
                        builder.OpenElement(53, "div");
                        builder.AddAttribute(54, "class", "d-flex align-items-center");

                        // The link to the limit management page appears only for limited leave
                        // types, only for users the state service reports as admin or
                        // personnel-office staff, and never in kiosk mode.
                        if (requiresOrio && _appStateSrv.User.IsAdminOrYpallilosGrafeiouProsopikou() && !IsKiosk)
                        {
                            builder.OpenElement(55, "a");
                            builder.AddAttribute(56, "class", "btn btn-primary btn-sm mb-0 mr-1");
                            builder.AddAttribute(57, "style", "margin-bottom: 0.15rem !important;padding: 0 0.25rem;");
                            // Passes the row's leave type id and the component's employee id as
                            // query string values.
                            builder.AddAttribute(58, "href", $"/diaxeirisi/OrioAdeias?EidosAdeias={orio.EidosAdeiasId}&ErgazomenosId={ErgazomenosId}");
                            builder.AddMarkupContent(59, "<i class=\"fas fa-chart-bar\"></i>");
                            builder.CloseElement();
                        }

                        builder.OpenElement(60, "span");
                        builder.AddContent(61, orio.EidosAdeias);
                        builder.CloseElement();

                        if (!string.IsNullOrWhiteSpace(orio.ExtraInfo))
                        {
                            // The id combines leave type and employee, so each row's tooltip
                            // selector targets only that row's icon.
                            var extraInfoId = $"infoToolTipExtraInfo-{orio.EidosAdeiasId}-{orio.ErgazomenosId}";

                            builder.OpenElement(62, "div");
                            builder.AddAttribute(63, "id", extraInfoId);
                            builder.AddAttribute(64, "class", "ml-1");
                            builder.AddMarkupContent(65, "<i class=\"fas fa-info-circle text-info\"></i>");
                            builder.CloseElement();
                            builder.AddMarkupContent(66, "\r\n                                                            ");

                            builder.OpenComponent<TelerikTooltip>(67);
                            builder.AddAttribute(68, "TargetSelector", $"#{extraInfoId}");
                            builder.AddAttribute(69, "ShowOn", TooltipShowEvent.Click);
                            builder.AddAttribute(70, "Width", "300px");
                            builder.AddAttribute(71, "Position", TooltipPosition.Bottom);
                            // The template inserts ExtraInfo as raw markup through MarkupString,
                            // so any HTML in it is rendered rather than shown as text. It opens on
                            // click, not hover.
                            builder.AddAttribute(72, "Template", (RenderFragment<TooltipTemplateContext>)(context => tooltipBuilder =>
                            {
                                tooltipBuilder.AddContent(73, (MarkupString)orio.ExtraInfo);
                            }));
                            builder.CloseComponent();
                        }

                        // Closes the inner flex row holding the link, name and info icon. The date
                        // badge below then stacks under it in the column.
                        builder.CloseElement();

                        // The date range badge appears when the limit spans two years or an older
                        // limit exists for the same leave type in this period, so the user sees
                        // which dates the row covers.
                        if (orio.IsCrossYear || orio.YparxeiPaliOrioGiaToEidosAdeiasStoDiastimaAfto)
                        {
                            builder.OpenElement(74, "span");
                            builder.AddAttribute(75, "class", "badge badge-light text-primary");
                            builder.OpenElement(76, "small");
                            builder.AddContent(77, "(");
                            builder.AddContent(78, orio.Apo.ToString("dd/MM/yyyy"));
                            builder.AddContent(79, "-");
                            builder.AddContent(80, orio.Eos.ToString("dd/MM/yyyy"));
                            builder.AddContent(81, ")");
                            builder.CloseElement();
                            builder.CloseElement();
                        }

                        builder.CloseElement();
                        builder.CloseElement();

                        // Orio
                        builder.AddMarkupContent(82, "\r\n                                            ");
                        builder.OpenElement(83, "td");
                        builder.OpenElement(84, "div");
                        builder.AddAttribute(85, "class", "d-flex align-items-center justify-content-center");
                        builder.OpenElement(86, "span");
                        // Shows the total-limit description only when the limit including
                        // carried-over balance has a value, and a dash otherwise.
                        builder.AddContent(87, orio.ImeresMaziMeProigoumenoYpoloipo.HasValue ? orio.PerigrafiSynolikouYpoloipou : "-");
                        builder.CloseElement();
                        builder.CloseElement();
                        builder.CloseElement();

                        // Egkekrimenes
                        builder.AddMarkupContent(88, "\r\n                                            ");
                        builder.OpenElement(89, "td");
                        builder.OpenElement(90, "div");
                        builder.AddAttribute(91, "class", "d-flex flex-column");
                        builder.OpenElement(92, "div");
                        builder.AddAttribute(93, "class", "d-flex align-items-center justify-content-center");

                        // Warns when approved days exceed the limit including previous balance.
                        // Example: a limit of 20 with 22 approved days shows the icon, while 20
                        // approved days does not.
                        if (requiresOrio && orio.ImeresMaziMeProigoumenoYpoloipo.HasValue && orio.ThetikesImeres > orio.ImeresMaziMeProigoumenoYpoloipo)
                            builder.AddMarkupContent(94, "<small class=\"text-warning mr-1 mt-1\"><i class=\"fas fa-exclamation-circle\"></i></small>");

                        builder.OpenElement(95, "span");
                        builder.AddContent(96, orio.ThetikesImeresDescription);
                        builder.CloseElement();
                        builder.CloseElement();

                        // Adds a note with how many of the approved days came from previous years'
                        // balance. Nothing is added when that amount is zero or less.
                        if (orio.ThetikesImeresApoProigoumenoYpoloipo > 0)
                        {
                            builder.OpenElement(97, "small");
                            builder.OpenElement(98, "i");
                            builder.AddContent(99, "(");
                            builder.AddContent(100, orio.ThetikesImeresApoProigoumenoYpoloipoDescription);
                            builder.AddMarkupContent(101, " από υπ.προηγ.ετών)");
                            builder.CloseElement();
                            builder.CloseElement();
                        }

                        builder.CloseElement();
                        builder.CloseElement();

                        // Ekkremeis
                        builder.AddMarkupContent(102, "\r\n                                            ");
                        builder.OpenElement(103, "td");
                        builder.OpenElement(104, "div");
                        builder.AddAttribute(105, "class", "d-flex flex-column");
                        builder.OpenElement(106, "div");
                        builder.AddAttribute(107, "class", "d-flex align-items-center justify-content-center");

                        // Uses the same overrun test as the approved column, this time applied to
                        // pending days.
                        if (requiresOrio && orio.ImeresMaziMeProigoumenoYpoloipo.HasValue && orio.EkkremeisImeres > orio.ImeresMaziMeProigoumenoYpoloipo)
                            builder.AddMarkupContent(108, "<small class=\"text-warning mr-1 mt-1\"><i class=\"fas fa-exclamation-circle\"></i></small>");

                        builder.OpenElement(109, "span");
                        builder.AddContent(110, orio.EkkremeisImeresDescription);
                        builder.CloseElement();
                        builder.CloseElement();

                        if (orio.EkkremeisImeresApoProigoumenoYpoloipo > 0)
                        {
                            builder.OpenElement(111, "small");
                            builder.OpenElement(112, "i");
                            builder.AddContent(113, "(");
                            builder.AddContent(114, orio.EkkremeisImeresApoProigoumenoYpoloipoDescription);
                            builder.AddMarkupContent(115, " από υπ.προηγ.ετών)");
                            builder.CloseElement();
                            builder.CloseElement();
                        }

                        builder.CloseElement();
                        builder.CloseElement();

                        // Ypoloipomenes
                        builder.AddMarkupContent(116, "\r\n                                            ");
                        builder.OpenElement(117, "td");
                        builder.OpenElement(118, "div");
                        builder.AddAttribute(119, "class", "d-flex flex-column");
                        builder.OpenElement(120, "div");
                        builder.AddAttribute(121, "class", "d-flex align-items-center justify-content-center");

                        if (requiresOrio)
                        {
                            // Remaining days below zero get a warning icon with a unique id. The
                            // explanatory tooltip is attached only when the user is admin or
                            // responsible for leave, and a null user counts as neither.
                            if (orio.YpoloipomenesImeres < 0)
                            {
                                var arnitikesId = $"arnitikesYpoloipomenesTooltip-{orio.EidosAdeiasId}-{orio.ErgazomenosId}";

                                builder.OpenElement(122, "small");
                                builder.AddAttribute(123, "id", arnitikesId);
                                builder.AddAttribute(124, "class", "text-warning mr-1");
                                builder.AddMarkupContent(125, "<i class=\"fas fa-exclamation-circle\"></i>");
                                builder.CloseElement();

                                if (_appStateSrv.User?.IsAdminOrYpeythynosAdeion() ?? false)
                                {
                                    builder.OpenComponent<TelerikTooltip>(126);
                                    builder.AddAttribute(127, "TargetSelector", $"#{arnitikesId}");
                                    builder.AddAttribute(128, "ShowOn", TooltipShowEvent.Hover);
                                    builder.AddAttribute(129, "Width", "300px");
                                    builder.AddAttribute(130, "Position", TooltipPosition.Bottom);
                                    builder.AddAttribute(131, "Template", (RenderFragment<TooltipTemplateContext>)(context => tooltipBuilder =>
                                    {
                                        tooltipBuilder.AddMarkupContent(132, "<h6>Γιατί έχω αρνητικές Υπολοιπόμενες;</h6>\r\n\r\n                                                                            ");
                                        tooltipBuilder.OpenElement(133, "p");
                                        tooltipBuilder.AddMarkupContent(134, "\r\n                                                                                Οι υπολοιπόμενες ημέρες είναι αρνητικές όταν οι ημέρες που έχω αιτηθεί (Εκκρεμείς & Εγκεκριμένες) ξεπερνούν τις διαθέσιμες.\r\n\r\n");

                                        // The tooltip adds an expiry explanation only when the
                                        // previous balance has an expiry date and a positive day
                                        // count.
                                        if (orio.ImerominiaLixisProigoumenouYpoloipou.HasValue && orio.ImeresProigoumenouYpoloipou > 0)
                                        {
                                            tooltipBuilder.OpenElement(135, "div");
                                            tooltipBuilder.AddMarkupContent(136, "\r\n                                                                                        Πιθανώς οι ");
                                            tooltipBuilder.AddContent(137, orio.ImeresProigoumenouYpoloipou);
                                            tooltipBuilder.AddMarkupContent(138, " Ημέρες από προηγούμενο Υπόλοιπο έχουν αιτηθεί μετά τις\r\n                                                                                        ");
                                            tooltipBuilder.AddContent(139, orio.ImerominiaLixisProigoumenouYpoloipou.Value.ToString("dd/MM/yyyy"));
                                            tooltipBuilder.AddMarkupContent(140, " που είναι η ημ/νία Λήξης του\r\n                                                                                        προηγούμενου υπολοίπου.\r\n                                                                                    ");
                                            tooltipBuilder.CloseElement();
                                        }

                                        tooltipBuilder.CloseElement();
                                    }));
                                    builder.CloseComponent();
                                }
                            }

                            builder.OpenElement(141, "span");
                            builder.AddContent(142, orio.YpoloipomenesImeresDescription);
                            builder.CloseElement();
                        }
                        else
                        {
                            builder.OpenElement(143, "span");
                            // For leave types without a limit, a blank remaining description is
                            // replaced by a dash.
                            builder.AddContent(144, string.IsNullOrWhiteSpace(orio.YpoloipomenesImeresDescription) ? "-" : orio.YpoloipomenesImeresDescription);
                            builder.CloseElement();
                        }

                        builder.CloseElement();

                        // Shows the unused previous balance and its expiry date under the
                        // remaining value. It needs both a positive amount and a set expiry date.
                        if (orio.YpoloipomenesImeresProigoumenouYpoloipou > 0 && orio.ImerominiaLixisProigoumenouYpoloipou.HasValue)
                        {
                            builder.OpenElement(145, "small");
                            builder.OpenElement(146, "i");
                            builder.AddContent(147, "(+");
                            builder.AddContent(148, orio.YpoloipomenesImeresProigoumenouYpoloipouDescription);
                            builder.AddMarkupContent(149, " έως ");
                            builder.AddContent(150, orio.ImerominiaLixisProigoumenouYpoloipou?.ToString("dd/MM/yyyy"));
                            builder.AddContent(151, ")");
                            builder.CloseElement();
                            builder.CloseElement();
                        }

                        builder.CloseElement();
                        builder.CloseElement();

                        builder.CloseElement();
                    }
                }
                else
                {
                    // Fallback row shown when no visible rows exist. It spans all five header
                    // columns.
                    builder.OpenElement(152, "tr");
                    builder.AddAttribute(153, "class", "py-2");
                    builder.OpenElement(154, "td");
                    builder.AddAttribute(155, "colspan", "5");

                    if (ErgazomenosId.HasValue)
                    {
                        builder.OpenElement(156, "span");
                        builder.AddAttribute(157, "class", "text-warning");
                        builder.AddMarkupContent(158, "<i class=\"fas fa-exclamation-circle\"></i> ");
                        builder.OpenElement(159, "span");
                        builder.AddMarkupContent(160, " Δεν υπάρχουν Όρια Αδειών για τον Εργαζόμενο στο Έτος ");
                        builder.AddContent(161, SelectedEtos);
                        builder.CloseElement();
                        builder.CloseElement();
                    }
                    else
                    {
                        builder.AddMarkupContent(162, "<span class=\"text-warning\"><i class=\"fas fa-exclamation-circle\"></i> <span> Δεν έχει επιλεγεί εργαζόμενος </span></span>");
                    }

                    builder.CloseElement();
                    builder.CloseElement();
                }

                // Closes, in order, the tbody, the table, the table-responsive div, the p-0
                // wrapper and the card. This keeps the open and close calls balanced with the
                // elements opened above.
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
                builder.CloseElement();
            }

            // Closes the outer section, which is opened on every render whether or not an employee
            // id is present.
            builder.CloseElement();
        }

        #endregion
    }
}

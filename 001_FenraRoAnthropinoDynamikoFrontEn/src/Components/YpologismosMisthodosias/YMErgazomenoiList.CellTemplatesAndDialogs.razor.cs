/*
 * Supplies the hand-built cell templates, footer totals, filter handlers and dialog toggles for a
 * generic grid component whose rows are YpologismosMisthodosiasErgazomenosListDto items. Each cell
 * template casts its row context to that DTO and returns a RenderFragment that writes one
 * formatted value, mostly money through cultureInfo's currency format. Each footer template sums
 * the same field over GridObservableData. Mode, IsAnadromikoView and CheckIfAllowed permission
 * checks decide which totals, labels and buttons are emitted. Filter handlers turn input change
 * events into PropertyFilter objects, and the modal methods flip boolean flags and then call
 * StateHasChanged so the next render shows or hides the dialog.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.Abstractions;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Microsoft.AspNetCore.Components.Web;
using Microsoft.Extensions.Configuration;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.FontIcons;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared.Controls;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias
{
    public partial class YMErgazomenoiList<T> : BaseList<T>, IAsyncDisposable where T : YpologismosMisthodosiasErgazomenosListDto
    {
        /// <summary>
        /// Assigned by the component reference capture in ErgazomenosContent, so it stays null
        /// until a YMErgazomenos child has actually been rendered, and it is never set while
        /// IsPreviousNextLoading keeps that child out of the tree.
        /// </summary>
        public YMErgazomenos? YMErgazomenosComp { get; set; } = null;

        /// <summary>
        /// Delegates to the PropertyFilter overload under the key "afm"; a null event or null value
        /// passes a null filter value rather than throwing.
        /// </summary>
        public async Task OnFilterChanged(ChangeEventArgs? e)
        {
            await OnFilterChanged(new PropertyFilter("afm", e?.Value?.ToString()));
        }

        /// <summary>
        /// The month filter key is a string literal, so renaming the DTO property will not update
        /// it, unlike the year filter below which uses nameof.
        /// </summary>
        public async Task OnFilterMinaChanged(ChangeEventArgs e)
        {
            await OnFilterChanged(new PropertyFilter("YpologismosMisthodosiasMinas", e.Value?.ToString()));
        }

        /// <summary>
        /// Uses nameof so the filter key tracks the YpologismosMisthodosiasEtos property name; the
        /// input value is passed as its string form, or null when the value is null.
        /// </summary>
        public async Task OnFilterEtosChanged(ChangeEventArgs e)
        {
            await OnFilterChanged(new PropertyFilter(nameof(YpologismosMisthodosiasErgazomenosListDto.YpologismosMisthodosiasEtos), e.Value?.ToString()));
        }

        /// <summary>
        /// Only the exact value "omikrovemenoi" selects true; every other value, including null or
        /// a different casing, falls through to false.
        /// </summary>
        protected async Task OnMultiToggleButtonClicked(EgMultiToggleButtonEventArgs ps)
        {
            if (ps.Value == "omikrovemenoi")
            {
                await OnIsomikrovemenoiChanged(true);
            }
            else
            {
                await OnIsomikrovemenoiChanged(false);
            }
        }

        /// <summary>
        /// The context cast runs when the grid calls this method, before the fragment renders, so a
        /// row of another type fails immediately with an invalid cast.
        /// </summary>
        RenderFragment plirotikotitaCellTemplate(object context)
        {
            var item = (YpologismosMisthodosiasErgazomenosListDto)context;
            return __builder =>
            {
                // UtcTicksEisagogis arrives as a ticks string and is converted to a DateTime by
                // BrowserHelper before it can be highlighted.
                var dt = BrowserHelper.DetermineDateTimeFromUtcTicksString(item.UtcTicksEisagogis);
                __builder.OpenElement(0, "div");
                // The highlight level is chosen from the date and two day counts read from
                // settings, the critical and warning thresholds for
                // YpologismosPliromisAppSettings, and RenderClearDate then renders the date with
                // that level.
                __builder.AddContent(1, MisthodosiaHelpers.RenderClearDate(dt,
                    dt.GetHighlightForDate(
                        settings.Value.YpologismosPliromisAppSettings.NoOfDaysCriticalPlirotikotita,
                        settings.Value.YpologismosPliromisAppSettings.NoOfDaysWarningPlirotikotita)));
                __builder.CloseElement();
            };
        }

        /// <summary>
        /// Builds the grand total of SynoloPliroteo. In EpistrofesWindow mode it adds two
        /// half-month subtotal rows above the total when at least one row has EapPeriodosPliromisId
        /// set.
        /// </summary>
        RenderFragment csvTotalsTemplate(object context)
        {
            return __builder =>
            {
                __builder.OpenElement(0, "div");
                __builder.OpenElement(1, "div");
                __builder.AddAttribute(2, "class", "d-flex flex-column");
                // Both conditions must hold for the A'15 and B'15 lines. With three rows where
                // only one has an EapPeriodosPliromisId, Any is true and both subtotals are summed
                // over all three rows, not just the one with a period.
                if (Mode == YpologismosMisthodosiasErgazomenoiListMode.EpistrofesWindow)
                {
                    if (GridObservableData.Any(x => x.EapPeriodosPliromisId != null))
                    {
                        __builder.OpenElement(3, "div");
                        __builder.AddAttribute(4, "class", "d-flex justify-content-between");
                        __builder.AddMarkupContent(5, "<b>A'15Ημ:</b>");
                        __builder.OpenElement(6, "span");
                        __builder.AddAttribute(7, "class", "text-right");
                        // Sums run over every item in GridObservableData at render time, so the
                        // footer follows whatever rows the grid currently holds.
                        __builder.AddContent(8, string.Format(cultureInfo, "{0:C}", GridObservableData.Sum(c => c.EapPliroteoA15)));
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.OpenElement(9, "div");
                        __builder.AddAttribute(10, "class", "d-flex justify-content-between");
                        __builder.AddMarkupContent(11, "<b>B'15Ημ:</b>");
                        __builder.OpenElement(12, "span");
                        __builder.AddAttribute(13, "class", "text-right");
                        __builder.AddContent(14, string.Format(cultureInfo, "{0:C}", GridObservableData.Sum(c => c.EapPliroteoB15)));
                        __builder.CloseElement();
                        __builder.CloseElement();
                    }
                }

                // The inner flex row holds the optional "Σύνολο:" label and the total;
                // justify-content-between pushes the label left and the amount right.
                __builder.OpenElement(15, "div");
                __builder.AddAttribute(16, "class", "d-flex justify-content-between");
                // Repeats the subtotal condition so the total is labelled only when the A'15 and
                // B'15 lines above it are shown; otherwise the amount appears on its own.
                if (Mode == YpologismosMisthodosiasErgazomenoiListMode.EpistrofesWindow)
                {
                    if (GridObservableData.Any(x => x.EapPeriodosPliromisId != null))
                    {
                        __builder.AddMarkupContent(17, "<b>Σύνολο:</b>");
                    }
                }
                __builder.OpenElement(18, "span");
                __builder.AddAttribute(19, "class", "text-right");
                __builder.AddContent(20, string.Format(cultureInfo, "{0:C}", GridObservableData.Sum(c => c.SynoloPliroteo)));
                // Closes the span, the total row, the flex column and the outer div, in that
                // order; the four closes must match the four elements opened on every branch.
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
            };
        }

        /// <summary>
        /// Shows the row's PosoProkatavolisEap as currency inside a column flex container.
        /// </summary>
        RenderFragment kratisisProkatavolesTemplate(object context)
        {
            var item = (YpologismosMisthodosiasErgazomenosListDto)context;
            return __builder =>
            {
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "class", "d-flex flex-column");
                __builder.OpenElement(2, "span");
                __builder.AddContent(3, string.Format(cultureInfo, "{0:C}", item.PosoProkatavolisEap));
                __builder.CloseElement();
                __builder.CloseElement();
            };
        }

        /// <summary>
        /// Footer counterpart of kratisisProkatavolesTemplate: the total PosoProkatavolisEap over
        /// GridObservableData, right-aligned.
        /// </summary>
        RenderFragment csvKratisisProkatavolesTemplate(FooterTemplateContext context)
        {
            return __builder =>
            {
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "class", "d-flex flex-column");
                __builder.OpenElement(2, "span");
                __builder.AddAttribute(3, "class", "text-right");
                __builder.AddContent(4, string.Format(cultureInfo, "{0:C}", GridObservableData.Sum(c => c.PosoProkatavolisEap)));
                __builder.CloseElement();
                __builder.CloseElement();
            };
        }

        /// <summary>
        /// Right-aligned currency cell for the row's SynolaApodoxwn.
        /// </summary>
        RenderFragment apodoxesTemplate(object context)
        {
            var item = (YpologismosMisthodosiasErgazomenosListDto)context;
            return __builder =>
            {
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "class", "text-right");
                __builder.AddContent(2, string.Format(cultureInfo, "{0:C}", item.SynolaApodoxwn));
                __builder.CloseElement();
            };
        }

        /// <summary>
        /// Column total of SynolaApodoxwn, pushed to the right edge with justify-content-end.
        /// </summary>
        RenderFragment csvApodoxesFooter(FooterTemplateContext context)
        {
            return __builder =>
            {
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "class", "d-flex justify-content-end");
                __builder.OpenElement(2, "span");
                __builder.AddContent(3, string.Format(cultureInfo, "{0:C}", GridObservableData.Sum(c => c.SynolaApodoxwn)));
                __builder.CloseElement();
                __builder.CloseElement();
            };
        }

        /// <summary>
        /// Right-aligned currency cell for the row's SynolaErgodotikwnEisforwn.
        /// </summary>
        RenderFragment ergodotikiEisfoaTemplate(object context)
        {
            var item = (YpologismosMisthodosiasErgazomenosListDto)context;
            return __builder =>
            {
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "class", "text-right");
                __builder.AddContent(2, string.Format(cultureInfo, "{0:C}", item.SynolaErgodotikwnEisforwn));
                __builder.CloseElement();
            };
        }

        /// <summary>
        /// Column total of SynolaErgodotikwnEisforwn across GridObservableData.
        /// </summary>
        RenderFragment csvErgodotikiEisfoaFooter(FooterTemplateContext context)
        {
            return __builder =>
            {
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "class", "d-flex justify-content-end");
                __builder.OpenElement(2, "span");
                __builder.AddContent(3, string.Format(cultureInfo, "{0:C}", GridObservableData.Sum(c => c.SynolaErgodotikwnEisforwn)));
                __builder.CloseElement();
                __builder.CloseElement();
            };
        }

        /// <summary>
        /// Right-aligned currency cell for the row's SynolaKratisewn.
        /// </summary>
        RenderFragment kratisisTemplate(object context)
        {
            var user = (YpologismosMisthodosiasErgazomenosListDto)context;
            return __builder =>
            {
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "class", "text-right");
                __builder.AddContent(2, string.Format(cultureInfo, "{0:C}", user.SynolaKratisewn));
                __builder.CloseElement();
            };
        }

        /// <summary>
        /// Column total of SynolaKratisewn across GridObservableData.
        /// </summary>
        RenderFragment csvKratisisFooter(FooterTemplateContext context)
        {
            return __builder =>
            {
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "class", "d-flex justify-content-end");
                __builder.OpenElement(2, "span");
                __builder.AddContent(3, string.Format(cultureInfo, "{0:C}", GridObservableData.Sum(c => c.SynolaKratisewn)));
                __builder.CloseElement();
                __builder.CloseElement();
            };
        }

        /// <summary>
        /// Column total of SynolaDaneiwn; it pairs with daneioTemplate below, which renders the
        /// per-row value.
        /// </summary>
        RenderFragment csvDaneiaTemplate(FooterTemplateContext context)
        {
            return __builder =>
            {
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "class", "d-flex justify-content-end");
                __builder.OpenElement(2, "span");
                __builder.AddContent(3, string.Format(cultureInfo, "{0:C}", GridObservableData.Sum(c => c.SynolaDaneiwn)));
                __builder.CloseElement();
                __builder.CloseElement();
            };
        }

        /// <summary>
        /// Right-aligned currency cell for the row's SynolaDaneiwn.
        /// </summary>
        RenderFragment daneioTemplate(object context)
        {
            var user = (YpologismosMisthodosiasErgazomenosListDto)context;
            return __builder =>
            {
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "class", "text-right");
                __builder.AddContent(2, string.Format(cultureInfo, "{0:C}", user.SynolaDaneiwn));
                __builder.CloseElement();
            };
        }

        /// <summary>
        /// Right-aligned currency cell for the row's SynolaForwn.
        /// </summary>
        RenderFragment axaDaneioTemplate(object context)
        {
            var item = (YpologismosMisthodosiasErgazomenosListDto)context;
            return __builder =>
            {
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "class", "text-right");
                __builder.AddContent(2, string.Format(cultureInfo, "{0:C}", item.SynolaForwn));
                __builder.CloseElement();
            };
        }

        /// <summary>
        /// Column total of SynolaForwn across GridObservableData.
        /// </summary>
        RenderFragment csvAXADaneioFooter(FooterTemplateContext context)
        {
            return __builder =>
            {
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "class", "d-flex justify-content-end");
                __builder.OpenElement(2, "span");
                __builder.AddContent(3, string.Format(cultureInfo, "{0:C}", GridObservableData.Sum(c => c.SynolaForwn)));
                __builder.CloseElement();
                __builder.CloseElement();
            };
        }

        /// <summary>
        /// Chooses the action cell per row: a zero SynoloPliroteo shows a badge, and any other
        /// value, negative included, shows a payment button. For example, -5 takes the button
        /// branch.
        /// </summary>
        RenderFragment epitalio(object context)
        {
            var user = (YpologismosMisthodosiasErgazomenosListDto)context;

            return __builder =>
            {
                // Exact equality on zero. The two branches use disjoint sequence numbers, 0 to 7
                // and 8 to 16, so Blazor's diff can tell them apart when a row switches between
                // badge and button.
                if (user.SynoloPliroteo == 0)
                {
                    __builder.OpenElement(0, "div");
                    __builder.AddAttribute(1, "class", "text-center");
                    __builder.OpenComponent<TelerikBadge>(2);
                    __builder.AddAttribute(3, "ThemeColor", "success");
                    __builder.AddAttribute(4, "Size", ThemeConstants.Badge.Size.Medium);
                    __builder.AddAttribute(5, "Shape", ThemeConstants.Badge.Shape.Rectangle);
                    // The badge text is passed as a nested ChildContent fragment on a second
                    // builder, so sequence 7 belongs to that inner fragment's own numbering.
                    __builder.AddAttribute(6, "ChildContent", (RenderFragment)(__builder2 =>
                    {
                        __builder2.AddContent(7, "ΑΠΟΔΟΤΕΟ");
                    }));
                    __builder.CloseComponent();
                    __builder.CloseElement();
                }
                else
                {
                    __builder.OpenElement(8, "div");
                    __builder.AddAttribute(9, "class", "d-block");
                    __builder.OpenComponent<TelerikButton>(10);
                    __builder.AddAttribute(11, "Icon", FontIcon.CreditCard.ToString());
                    __builder.AddAttribute(12, "Shape", ThemeConstants.Button.Shape.Rectangle);
                    // The button is still rendered without the YP_AddPliromiKatay permission, but
                    // it is disabled.
                    __builder.AddAttribute(13, "Enabled", CheckIfAllowed(MyPermissionTypes.YP_AddPliromiKatay));
                    // The lambda captures this row's user, so each button calls AddPliromi with
                    // its own ErgazomenosId; the factory receives this as the receiver so the
                    // component re-renders after the handler.
                    __builder.AddAttribute(14, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await AddPliromi(user.ErgazomenosId)));
                    __builder.AddAttribute(15, "ThemeColor", ThemeConstants.Button.ThemeColor.Primary);
                    __builder.AddAttribute(16, "Title", "Πληρωμή");
                    __builder.CloseComponent();
                    __builder.CloseElement();
                }
            };
        }
        /// <summary>
        /// Right-aligned currency cell for the row's SynoloPliroteo, the value epitalio tests
        /// against zero.
        /// </summary>
        RenderFragment synoliko(object context)
        {
            var item = (YpologismosMisthodosiasErgazomenosListDto)context;
            return __builder =>
            {
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "class", "text-right");
                __builder.AddContent(2, string.Format(cultureInfo, "{0:C}", item.SynoloPliroteo));
                __builder.CloseElement();
            }
            ;
        }

        /// <summary>
        /// Same layout and conditions as csvTotalsTemplate, minus one wrapping div, so it closes
        /// three elements where that method closes four. Changes to the subtotal rules should be
        /// made in both.
        /// </summary>
        RenderFragment csvSynolikoFooter(FooterTemplateContext context)
        {
            return __builder =>
            {
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "class", "d-flex flex-column");
                // The A'15 and B'15 rows appear only in EpistrofesWindow mode and only when some
                // row has an EapPeriodosPliromisId.
                if (Mode == YpologismosMisthodosiasErgazomenoiListMode.EpistrofesWindow)
                {
                    if (GridObservableData.Any(x => x.EapPeriodosPliromisId != null))
                    {
                        __builder.OpenElement(2, "div");
                        __builder.AddAttribute(3, "class", "d-flex justify-content-between");
                        __builder.AddMarkupContent(4, "<b>A'15Ημ:</b>");
                        __builder.OpenElement(5, "span");
                        __builder.AddAttribute(6, "class", "text-right");
                        __builder.AddContent(7, string.Format(cultureInfo, "{0:C}", GridObservableData.Sum(c => c.EapPliroteoA15)));
                        __builder.CloseElement();
                        __builder.CloseElement();
                        __builder.OpenElement(8, "div");
                        __builder.AddAttribute(9, "class", "d-flex justify-content-between");
                        __builder.AddMarkupContent(10, "<b>B'15Ημ:</b>");
                        __builder.OpenElement(11, "span");
                        __builder.AddAttribute(12, "class", "text-right");
                        __builder.AddContent(13, string.Format(cultureInfo, "{0:C}", GridObservableData.Sum(c => c.EapPliroteoB15)));
                        __builder.CloseElement();
                        __builder.CloseElement();
                    }
                }
                __builder.OpenElement(14, "div");
                __builder.AddAttribute(15, "class", "d-flex justify-content-between");
                // The "Σύνολο:" label uses the same test as the subtotals, so it appears exactly
                // when they do.
                if (Mode == YpologismosMisthodosiasErgazomenoiListMode.EpistrofesWindow)
                {
                    if (GridObservableData.Any(x => x.EapPeriodosPliromisId != null))
                    {
                        __builder.AddMarkupContent(16, "<b>Σύνολο:</b>");
                    }
                }
                __builder.OpenElement(17, "span");
                __builder.AddAttribute(18, "class", "text-right");
                // The grand total sums SynoloPliroteo over all rows whatever the mode.
                __builder.AddContent(19, string.Format(cultureInfo, "{0:C}", GridObservableData.Sum(c => c.SynoloPliroteo)));
                __builder.CloseElement();
                __builder.CloseElement();
                __builder.CloseElement();
            };
        }

        RenderFragment AdjustmentTemplate(object context)
        {
            var item = (YpologismosMisthodosiasErgazomenosListDto)context;
            return __builder =>
            {
                __builder.OpenElement(0, "div");
                __builder.CloseElement();
            };
        }

        RenderFragment CkbxHeaderTemplate(object context)
        {
            return __builder =>
            {
            };
        }
        RenderFragment CkbxTemplate(object context)
        {
            var item = (YpologismosMisthodosiasErgazomenosListDto)context;
            return __builder =>
            {
                __builder.OpenElement(0, "div");
                __builder.CloseElement();
            };
        }

        /// <summary>
        /// Emits the raw Afm text with no wrapping element; the four plain templates that follow do
        /// the same for year, month and surname.
        /// </summary>
        RenderFragment AfmTemplate(object context)
        {
            var item = (YpologismosMisthodosiasErgazomenosListDto)context;
            return __builder =>
            {
                __builder.AddContent(0, item.Afm);
            };
        }

        RenderFragment EtosTemplate(object context)
        {
            var item = (YpologismosMisthodosiasErgazomenosListDto)context;
            return __builder =>
            {
                __builder.AddContent(0, item.YpologismosMisthodosiasEtos);
            };
        }

        RenderFragment MinaTemplate(object context)
        {
            var item = (YpologismosMisthodosiasErgazomenosListDto)context;
            return __builder =>
            {
                __builder.AddContent(0, item.YpologismosMisthodosiasMinas);
            };
        }

        RenderFragment EponimoTemplate(object context)
        {
            var item = (YpologismosMisthodosiasErgazomenosListDto)context;
            return __builder =>
            {
                __builder.AddContent(0, item.Eponimo);
            };
        }

        /// <summary>
        /// Same right-aligned currency rendering of PosoProkatavolisEap as
        /// kratisisProkatavolesTemplate, but without the column flex wrapper.
        /// </summary>
        RenderFragment PosoProkatavolisEapTemplate(object context)
        {
            var item = (YpologismosMisthodosiasErgazomenosListDto)context;
            return __builder =>
            {
                __builder.OpenElement(0, "div");
                __builder.AddAttribute(1, "class", "text-right");
                __builder.AddContent(2, string.Format(cultureInfo, "{0:C}", item.PosoProkatavolisEap));
                __builder.CloseElement();
            };
        }
        /// <summary>
        /// Builds two stacked action areas per row: a remove button, and a button that opens or
        /// leaves a retroactive view. Each button depends on its own mode or permission checks.
        /// </summary>
        RenderFragment AllaErgazomenosTemplate(object context)
        {
            var item = (YpologismosMisthodosiasErgazomenosListDto)context;
            return __builder =>
            {
                __builder.OpenElement(0, "div");
                // The remove button needs all three: Mode is MyProfile or SearchByErgazomenos, the
                // view is not retroactive, and YP_RemoveMisthodosiaErgazomenou is granted. If any
                // check fails, the first div renders empty.
                if (Mode == YpologismosMisthodosiasErgazomenoiListMode.MyProfile || Mode == YpologismosMisthodosiasErgazomenoiListMode.SearchByErgazomenos)
                {
                    if (IsAnadromikoView == false && CheckIfAllowed(MyPermissionTypes.YP_RemoveMisthodosiaErgazomenou))
                    {
                        __builder.OpenComponent<TelerikButton>(1);
                        __builder.AddAttribute(2, "Class", "mt-2");
                        __builder.AddAttribute(3, "Title", "Αφαίρεση µισθοδοσίας εργαζόμενου ως αναδρομική ενημέρωση");
                        __builder.AddAttribute(4, "Shape", ThemeConstants.Button.Shape.Rectangle);
                        __builder.AddAttribute(5, "Icon", FontIcon.TrashCan.ToString());
                        __builder.AddAttribute(6, "ThemeColor", ThemeConstants.Button.ThemeColor.Tertiary);
                        // Captures this row's ErgazomenosId for OnErgazomenosClicked.
                        __builder.AddAttribute(7, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await OnErgazomenosClicked(item.ErgazomenosId)));
                        __builder.CloseComponent();
                    }
                }
                __builder.CloseElement();
                __builder.OpenElement(8, "div");
                __builder.AddAttribute(9, "class", "mt-1");
                // Without NA_AddAnadromiko the second div renders empty in both views.
                if (CheckIfAllowed(MyPermissionTypes.NA_AddAnadromiko))
                {
                    // In the normal view it offers a new retroactive view for this row; in the
                    // retroactive view it offers a way back.
                    if (!IsAnadromikoView)
                    {
                        __builder.OpenComponent<TelerikButton>(10);
                        __builder.AddAttribute(11, "Title", $"Νέα αναδρομική ενημέρωση {item.Eponimo}");
                        __builder.AddAttribute(12, "ThemeColor", ThemeConstants.Button.ThemeColor.Secondary);
                        __builder.AddAttribute(13, "Icon", FontIcon.Add.ToString());
                        // Appends the query to NavigationManager.Uri as it stands. For
                        // ErgazomenosId 42 the new tab opens the current address followed by
                        // ?anadromi=true&erg=42.
                        __builder.AddAttribute(14, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await NavigationHelperFunctions.OpenInNewTab(NavigationManager.Uri + $"?anadromi=true&erg={item.ErgazomenosId}")));
                        __builder.CloseComponent();
                    }
                    else
                    {
                        __builder.OpenComponent<TelerikButton>(15);
                        __builder.AddAttribute(16, "Title", $"Επιστροφή στην κανονική μισθοδοσία");
                        __builder.AddAttribute(17, "ThemeColor", ThemeConstants.Button.ThemeColor.Secondary);
                        __builder.AddAttribute(18, "ButtonType", ButtonType.Submit);
                        __builder.AddAttribute(19, "Icon", FontIcon.Add.ToString());
                        // Opens the current Uri unchanged in a new tab rather than navigating the
                        // current one.
                        __builder.AddAttribute(20, "OnClick", EventCallback.Factory.Create<MouseEventArgs>(this, async () => await NavigationHelperFunctions.OpenInNewTab(NavigationManager.Uri)));
                        __builder.CloseComponent();
                    }
                }
                __builder.CloseElement();
            };
        }

        /// <summary>
        /// Wires the PreviousNext component to PreviousNextInfo and the two navigation handlers;
        /// the alternative description is turned on only in SearchByErgazomenos mode.
        /// </summary>
        RenderFragment PreviousNextTitle()
        {
            return __builder =>
            {
                __builder.OpenComponent<PreviousNext>(0);
                __builder.AddAttribute(1, "Model", PreviousNextInfo);
                __builder.AddAttribute(2, "UseAlternativePerigrafi", Mode == YpologismosMisthodosiasErgazomenoiListMode.SearchByErgazomenos);
                __builder.AddAttribute(3, "OnPreviousClicked", EventCallback.Factory.Create<PreviousNextInfoResult>(this, OnPreviousNavigate));
                __builder.AddAttribute(4, "OnNextClicked", EventCallback.Factory.Create<PreviousNextInfoResult>(this, OnNextNavigate));
                __builder.CloseComponent();
            };
        }

        /// <summary>
        /// The loader is always emitted and reflects IsPreviousNextLoading; the detail component is
        /// added only once loading finishes, so it is rebuilt from the current selection after each
        /// navigation.
        /// </summary>
        RenderFragment ErgazomenosContent()
        {
            return __builder =>
            {
                __builder.OpenComponent<EgLoader>(0);
                __builder.AddAttribute(1, "IsLoading", IsPreviousNextLoading);
                __builder.CloseComponent();
                if (!IsPreviousNextLoading)
                {
                    __builder.OpenComponent<YMErgazomenos>(2);
                    __builder.AddAttribute(3, "IsAnadromikoView", IsAnadromikoView);
                    __builder.AddAttribute(4, "IsMyMisthodosiaView", Mode == YpologismosMisthodosiasErgazomenoiListMode.MyProfile);
                    // Both selected ids are read through .Value, so they must be set before this
                    // fragment renders with loading off.
                    __builder.AddAttribute(5, "ErgazomenosId", SelectedErgazomenosId.Value);
                    __builder.AddAttribute(6, "YpologismosId", SelectedYpologismosMisthodosiasId.Value);
                    // Changes made inside the child come back through
                    // OnMisthodosiaErgazomenosChanged.
                    __builder.AddAttribute(7, "OnMisthodosiaErgazomenosChange", EventCallback.Factory.Create<YpologismosMisthodosiasErgazomenosEditRequest>(this, OnMisthodosiaErgazomenosChanged));
                    // Stores the rendered child instance in YMErgazomenosComp so other code in the
                    // component can call into it.
                    __builder.AddComponentReferenceCapture(8, value => YMErgazomenosComp = (YMErgazomenos)value);
                    __builder.CloseComponent();
                }
            };
        }

        /// <summary>
        /// Passes the current SendEmailProgressDto to SendEmailsProgress; the child shows whatever
        /// state that object holds at each render.
        /// </summary>
        RenderFragment SendEmailsProgressContent()
        {
            return __builder =>
            {
                __builder.OpenComponent<SendEmailsProgress>(0);
                __builder.AddAttribute(1, "SendEmailProgressDto", SendEmailProgressDto);
                __builder.CloseComponent();
            };
        }

        /// <summary>
        /// Public entry point for outside callers; it runs the same path as the grid's refresh
        /// button.
        /// </summary>
        public async Task RefreshList()
        {
            await OnRefreshGridClicked();
        }

        public void ShowApodeixiSendEmailProgressModal()
        {
            // Setting the flag alone does not redraw; StateHasChanged queues the render that shows
            // the dialog.
            IsApodeixiSendEmailProgressModalOpen = true;
            StateHasChanged();
        }

        public void HideApodeixiSendEmailProgressModal(object a)
        {
            IsApodeixiSendEmailProgressModalOpen = false;
            StateHasChanged();
        }

        public void ShowApodeixiSendEmailConfirmationModal()
        {
            IsApodeixiSendEmailConfirmationModalOpen = true;
            StateHasChanged();
        }

        /// <summary>
        /// Also clears IdToDelete, so closing this dialog leaves no pending id behind.
        /// </summary>
        public void HideApodeixiSendEmailConfirmationModal(object a)
        {
            IdToDelete = null;
            IsApodeixiSendEmailConfirmationModalOpen = false;
            StateHasChanged();
        }

        public async Task GoToEditRequestPage()
        {
            // Opens the myPays page under BaseUri in a new tab, leaving the list open in the
            // current one.
            await NavigationHelperFunctions.OpenInNewTab(NavigationManager.BaseUri + "myPays");
        }

        public void ShowRemoveSelectedErgazomenoiModal()
        {
            // Opens the confirmation dialog only; the removal itself happens in
            // RemoveSelectedErgazomenou.
            IsRemoveSelectedErgazomenoiConfirmModalOpen = true;
            StateHasChanged();
        }

        public void HideRemoveSelectedErgazomenoiModal(object a)
        {
            IsRemoveSelectedErgazomenoiConfirmModalOpen = false;
            StateHasChanged();
        }

        public async Task RemoveSelectedErgazomenou()
        {
            // Delegates to OnRemoveSelectedErgazomenoiFromYpologismos; this method does not close
            // the confirmation dialog.
            await OnRemoveSelectedErgazomenoiFromYpologismos();
        }

        public void ShowRemoveAllErgazomenousModal()
        {
            // Opens the confirmation dialog; RemoveAllErgazomenous carries out the removal once it
            // is confirmed.
            IsRemoveAllErgazomenousConfirmModalOpen = true;
            StateHasChanged();
        }

        public async Task RemoveAllErgazomenous()
        {
            // Delegates to OnRemoveAllErgazomenousFromYpologismos and leaves the dialog flag
            // untouched.
            await OnRemoveAllErgazomenousFromYpologismos();
        }

        public void HideRemoveAllErgazomenousModal(object a)
        {
            // Clears the remove-all flag and re-renders so the dialog closes.
            IsRemoveAllErgazomenousConfirmModalOpen = false;
            StateHasChanged();
        }
    }
}

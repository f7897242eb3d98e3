/*
 * Part of a generic list component that shows the employees of a payroll calculation. Its handlers
 * turn the amka text, the date range and the page-size toggle into filter or paging calls on the
 * base list, and its removal actions hand off to removal callbacks. Three render-fragment builders
 * draw grid cells for the payable total, the row actions and the calculation description. Each
 * template receives its row as object and casts it to the list DTO. What the templates render
 * depends on shared component state: Mode, IsDeleteVisible, IdToDelete and the current user from
 * the app state service.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.Shared;
using FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;
using FenraRo.AnthropinoDynamiko.Interfaces;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Web;
using System;
using System.Globalization;
using System.Threading.Tasks;
using Telerik.Blazor;
using Telerik.Blazor.Components;
using Telerik.DataSource;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.MisthodosiaApp.Components.YpologismosMisthodosias
{
    public partial class YMErgazomenoiList<T> : BaseList<T>, IAsyncDisposable where T : YpologismosMisthodosiasErgazomenosListDto
    {
        /// <summary>
        /// Sends the typed text as the "amka" filter. Because the event and its value are read
        /// through null-conditional access, a null event or a null value gives a null filter value
        /// instead of throwing.
        /// </summary>
        protected async Task AmkaChanged(ChangeEventArgs e)
        {
            await OnFilterChanged(new PropertyFilter("amka", e?.Value?.ToString()));
        }

        /// <summary>
        /// The toggle's event args go unchanged to the base paging handler, so any page-size rules
        /// live there.
        /// </summary>
        public async Task OnMultiToggleChanged(EgMultiToggleButtonEventArgs ps)
        {
            await PageSizeChanged(ps);
        }

        /// <summary>
        /// A set date is sent as a "yyyy-MM-dd" string, so 5 March 2024 becomes "2024-03-05". A
        /// cleared picker sends null for "ImerominiaApo" instead of a date string.
        /// </summary>
        protected async Task SelectedImerominiaApoChanged()
        {
            await OnFilterChanged(
                new PropertyFilter("ImerominiaApo", SelectedImerominiaApo.HasValue ? SelectedImerominiaApo.Value.ToString("yyyy-MM-dd") : null));
        }

        /// <summary>
        /// Upper bound of the range, with the same formatting and null handling as the lower bound
        /// under "ImerominiaEos".
        /// </summary>
        protected async Task SelectedImerominiaEosChanged()
        {
            await OnFilterChanged(
                new PropertyFilter("ImerominiaEos", SelectedImerominiaEos.HasValue ? SelectedImerominiaEos.Value.ToString("yyyy-MM-dd") : null));
        }

        /// <summary>
        /// Calls the selected-employees removal handler directly and does no other work here.
        /// </summary>
        protected async Task OpenRemoveSelectedErgazomenoiModal()
        {
            await OnRemoveSelectedErgazomenoiFromYpologismos();
        }

        /// <summary>
        /// Hands removal of every employee from the calculation to its callback.
        /// </summary>
        protected async Task RemoveAllErgazomenoi()
        {
            await OnRemoveAllErgazomenousFromYpologismos();
        }

        /// <summary>
        /// Cell template for the payable total. Amounts are formatted with the "C" currency format
        /// and the culture passed in by the caller, so the symbol and separators follow that
        /// culture rather than the thread culture.
        /// </summary>
        protected RenderFragment<object> SynoloPliroteoTemplate(CultureInfo cultureInfo) => context => __builder3 =>
        {
            var item = context as YpologismosMisthodosiasErgazomenosListDto;

            __builder3.OpenElement(515, "div");
            __builder3.AddAttribute(516, "class", "d-flex flex-column");
            // In EapView, rows that have a payment period id get two extra lines above the total,
            // showing the A'15 and B'15 payable amounts.
            if (Mode == YpologismosMisthodosiasErgazomenoiListMode.EapView && item.EapPeriodosPliromisId.HasValue)
            {
                __builder3.OpenElement(517, "div");
                __builder3.AddAttribute(518, "class", "d-flex justify-content-between");
                __builder3.AddMarkupContent(519, "<b>A'15Ημ:</b>\r\n                                        ");
                __builder3.OpenElement(520, "span");
                __builder3.AddAttribute(521, "class", "text-right");
                __builder3.OpenElement(522, "span");
                __builder3.AddContent(523, string.Format(cultureInfo, "{0:C}", item.EapPliroteoA15));
                __builder3.CloseElement();
                __builder3.CloseElement();
                __builder3.CloseElement();
                __builder3.AddMarkupContent(524, "\r\n                                    ");
                __builder3.OpenElement(525, "div");
                __builder3.AddAttribute(526, "class", "d-flex justify-content-between");
                __builder3.AddMarkupContent(527, "<b>B'15Ημ:</b>\r\n                                        ");
                __builder3.OpenElement(528, "span");
                __builder3.AddAttribute(529, "class", "text-right");
                __builder3.AddContent(530, string.Format(cultureInfo, "{0:C}", item.EapPliroteoB15));
                __builder3.CloseElement();
                __builder3.CloseElement();
            }

            __builder3.OpenElement(531, "div");
            __builder3.AddAttribute(532, "class", "d-flex justify-content-between");
            // Same test as above, so the "Σύνολο" label appears only together with the two half
            // amounts. Otherwise the cell shows the bare total.
            if (Mode == YpologismosMisthodosiasErgazomenoiListMode.EapView && item.EapPeriodosPliromisId.HasValue)
            {
                __builder3.AddMarkupContent(533, "<b>Σύνολο:</b>");
            }
            __builder3.OpenElement(534, "span");
            __builder3.AddAttribute(535, "class", "text-right");
            __builder3.AddContent(536, string.Format(cultureInfo, "{0:C}", item.SynoloPliroteo));
            __builder3.CloseElement();
            __builder3.CloseElement();
            // Closes the outer flex-column div. The elements opened in each branch are already
            // balanced.
            __builder3.CloseElement();
        };

        /// <summary>
        /// Action cell: a view button that opens the employee's calculation modal, plus an optional
        /// delete button.
        /// </summary>
        protected RenderFragment<object> EnergeiesTemplate() => context => __builder3 =>
        {
            // The row is cast to both DTO types, and either cast yields null when the row isn't of
            // that type.
            var itm = context as YpologismosMisthodosiasErgazomenosListDto;
            var itmAnadromiko = context as AnadromikoErgazomenosYpologismosListDto;

            __builder3.OpenElement(596, "div");
            __builder3.AddAttribute(597, "class", "text-center");
            // A row of the retroactive DTO type that has a calculation-employee id opens the modal
            // with that DTO's calculation and employee ids. Every other row uses the ids of the
            // list DTO.
            if (itmAnadromiko != null && itmAnadromiko.YpologismosMisthodosiasErgazomenosId.HasValue)
            {
                __builder3.OpenElement(598, "button");
                __builder3.AddAttribute(599, "class", "my-0 mr-1 btn btn-sm btn-outline-info");
                __builder3.AddAttribute(600, "type", "button");
                __builder3.AddAttribute(601, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                    e => OnYpologismosErgazomenouModalOpen(itmAnadromiko.YpologismosMisthodosiasId, itmAnadromiko.ErgazomenosId)));
                __builder3.AddMarkupContent(602, "<i class=\"fas fa-eye\"></i>");
                __builder3.CloseElement();
            }
            else
            {
                __builder3.OpenElement(603, "button");
                __builder3.AddAttribute(604, "class", "my-0 mr-1 btn btn-sm btn-outline-info");
                __builder3.AddAttribute(605, "type", "button");
                __builder3.AddAttribute(606, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                    e => OnYpologismosErgazomenouModalOpen(itm.YpologismosMisthodosiasId, itm.ErgazomenosId)));
                __builder3.AddMarkupContent(607, "<i class=\"fas fa-eye\"></i>");
                __builder3.CloseElement();
            }

            // When shown, the delete button only sets IdToDelete to the row's Id. Nothing is
            // deleted inside this handler.
            if (IsDeleteVisible)
            {
                __builder3.OpenElement(608, "button");
                __builder3.AddAttribute(609, "class", "my-0 btn btn-sm btn-outline-danger");
                __builder3.AddAttribute(610, "type", "button");
                __builder3.AddAttribute(611, "onclick", EventCallback.Factory.Create<MouseEventArgs>(this,
                    (MouseEventArgs e) => { IdToDelete = itm.Id; }));
                __builder3.AddMarkupContent(612, "<i class=\"fas fa-trash-alt\"></i>");
                __builder3.CloseElement();
            }
            __builder3.CloseElement();
        };

        /// <summary>
        /// Description cell, which depends on the current user's role.
        /// </summary>
        protected RenderFragment<object> YpologismosPerigrafiTemplate() => context => __builder3 =>
        {
            var item = context as YpologismosMisthodosiasErgazomenosListDto;

            // Users who pass IsAdminOrYpallilosGrafeiouProsopikou get the description as a link to
            // the calculation page that opens in a new tab. The return stops the plain span below
            // from being rendered too.
            if (_appStateService.User.IsAdminOrYpallilosGrafeiouProsopikou())
            {
                __builder3.OpenElement(343, "a");
                __builder3.AddAttribute(344, "target", "_blank");
                // The href is relative, so the browser resolves it against the page's base
                // address.
                __builder3.AddAttribute(345, "href", $"m/ypologismoi-misthodosias/{item.YpologismosMisthodosiasId}");
                __builder3.AddContent(346, item.YpologismosMisthodosiasPerigrafi);
                __builder3.AddMarkupContent(347, "\r\n                                    <i class=\"ml-1 fas fa-external-link-alt\"></i>");
                __builder3.CloseElement();
                return;
            }

            // All other users see the description as plain text with no link.
            __builder3.OpenElement(348, "span");
            __builder3.AddContent(349, item.YpologismosMisthodosiasPerigrafi);
            __builder3.CloseElement();
        };
    }
}

/*
 * Renders a filterable, virtually scrolled Telerik drop-down of countries keyed by VAT code, each
 * shown with a flag icon, and renders nothing while IsLoading is true. A choice flows from the
 * drop-down's ValueChanged into SetValue, which finds the matching country ignoring case and
 * blocks on SetValuesAsync. That method resolves Item from Id or Perigrafi, sets both from the
 * found entry, and raises PerigrafiChanged, IdChanged and OnItemSelected together. GetDataAsync
 * fills Items from DefaultCountries.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using FenraRo.Finance.FrontEnd.Shared.Layouts;
using FenraRo.Core.Statics;
using FenraRo.Finance.FrontEnd.Shared.Abstract;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.Finance.FrontEnd.Pages.Esoda.Ofeileths.Extra
{
    [Layout(typeof(MainLayout))]
    public class XoraAfmSelect : AbstractSelect<Country, string, string>
    {
        protected override void BuildRenderTree(RenderTreeBuilder builder)
        {
            if (!IsLoading)
            {
                builder.OpenComponent<TelerikDropDownList<Country, string>>(0);
                builder.AddComponentParameter(1, "Id", "XoraSelect");
                builder.AddComponentParameter(2, "Value", Id);
                // Routing the choice through SetValue, instead of writing Id directly, makes every
                // pick go through the lookup and the change callbacks.
                builder.AddComponentParameter(3, "ValueChanged",
                    EventCallback.Factory.Create<string>(this, id => SetValue(id)));
                builder.AddComponentParameter(4, "ValueExpression",
                    (Expression<Func<string>>)(() => Id));
                builder.AddComponentParameter(5, "Data", Items);
                builder.AddComponentParameter(6, "Width", "130px");
                builder.AddComponentParameter(7, "ValueField", "VatCode");
                builder.AddComponentParameter(8, "Filterable", true);
                builder.AddComponentParameter(9, "FilterOperator", StringFilterOperator.Contains);
                builder.AddComponentParameter(10, "ScrollMode", DropDownScrollMode.Virtual);
                builder.AddComponentParameter(11, "PageSize", 20);
                builder.AddComponentParameter(12, "ItemHeight", 30m);
                builder.AddComponentParameter(13, "Enabled", !IsDisabled);
                builder.AddComponentParameter(14, "DropDownListSettings", (RenderFragment)(settings =>
                {
                    settings.OpenComponent<DropDownListPopupSettings>(0);
                    settings.AddComponentParameter(1, "Height", "300px");
                    settings.CloseComponent();
                }));
                // The same template serves the open list and the closed box, so the selected value
                // also shows its flag.
                builder.AddComponentParameter(15, "ItemTemplate", (RenderFragment<Country>)CountryTemplate);
                builder.AddComponentParameter(16, "ValueTemplate", (RenderFragment<Country>)CountryTemplate);
                builder.CloseComponent();
            }
        }

        private RenderFragment CountryTemplate(Country c) => template =>
        {
            template.OpenElement(0, "i");
            // The flag class comes from the lowercased country Id, so an Id of "GR" gives "fi
            // fi-gr fis mx-1".
            template.AddAttribute(1, "class", "fi fi-" + c.Id.ToLower() + " fis mx-1");
            template.CloseElement();
            template.AddContent(2, " ");
            template.AddContent(3, c.VatCode);
        };

        public void SetValue(string id)
        {
            if (id is not null)
            {
                // When Items is null or nothing matches, e is null, and SetValuesAsync then works
                // from the current Id and Perigrafi.
                var e = Items
                    ?.FirstOrDefault(x => x.VatCode.ToLower() == id.ToLower());
                SetValuesAsync(e).GetAwaiter().GetResult();
            }
            else
            {
                // A null id passes no item, so the current Perigrafi is resolved again rather than
                // cleared.
                SetValuesAsync().GetAwaiter().GetResult();
            }
        }

        public override async Task SetValuesAsync(Country item = null)
        {
            if (item is not null)
            {
                Id = item.VatCode;
                Perigrafi = item.Perigrafi;
            }

            // With a blank Perigrafi no lookup runs, so Item and Id keep their values and no
            // callback fires.
            if (!string.IsNullOrWhiteSpace(Perigrafi))
            {
                // An entry matches on VatCode ignoring case, or on exactly equal Perigrafi, and
                // the first match wins. With no match, Item, Id and Perigrafi all become null.
                Item = Items?.FirstOrDefault(x =>
                     x.VatCode.ToLower() == Id.ToLower()
                  || x.Perigrafi == Perigrafi)
                    ?? null;
                Id = Item?.VatCode;
                Perigrafi = Item?.Perigrafi;
                if (Item is not null)
                {
                    // The three callbacks start together and are awaited as one task.
                    await Task.WhenAll(PerigrafiChanged.InvokeAsync(Item.Perigrafi),
                         IdChanged.InvokeAsync(Item?.VatCode),
                         OnItemSelected.InvokeAsync(Item)
                         );
                }
            }

        }

        public override async Task GetDataAsync()
        {
            // Items is replaced on every call, and nothing here awaits.
            Items = DefaultCountries.GetCountries();
        }
    }
}

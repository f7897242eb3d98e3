/*
 * Renders a filterable, virtually scrolled Telerik dropdown of DoyDto rows and keeps the chosen
 * row in step with the base select's Id, Perigrafi and Item, raising their change callbacks.
 * GetDataAsync fills Items from DoyDataService first and calls DoyHttpService only when that is
 * empty, storing fetched rows back. A pick in the dropdown goes to SetValue, which finds the row
 * by Id and hands it to SetValuesAsync; that resolves the row again against Items and notifies the
 * parent. Nothing is drawn until Items holds rows.
 */
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenraRo.Finance.Core.Abstractions;
using FenraRo.Finance.FrontEnd.Services.Data;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.Shared.Abstract;
using Microsoft.AspNetCore.Components;


namespace FenraRo.Finance.FrontEnd.Shared.Controls
{
    public class DoySelect : AbstractSelect<DoyDto, int?, string>
    {
        /// <inheritdoc />
        protected override void BuildRenderTree(Microsoft.AspNetCore.Components.Rendering.RenderTreeBuilder __builder)
        {
            // A null or empty Items list renders nothing at all, not even the label.
            if (Items?.Any() == true)
            {
                if (!string.IsNullOrWhiteSpace(Label))
                {
                    __builder.OpenElement(0, "label");
                    __builder.AddContent(1, Label);
                    __builder.CloseElement();
                }

                // TextField and ValueField name DoyDto properties by string, so renaming Perigrafi
                // or Id on the DTO breaks the binding without any build error.
                __builder.OpenComponent<Telerik.Blazor.Components.TelerikDropDownList<DoyDto, int?>>(2);
                __builder.AddComponentParameter(3, "Id", "DoySelect");
                __builder.AddComponentParameter(4, "Value", Id);
                __builder.AddComponentParameter(5, "ValueChanged", EventCallback.Factory.Create<int?>(this,
                    (id) =>
                    {
                        return SetValue(id);
                    }));
                // ValueExpression points at Id so Telerik's form and validation support can
                // identify the bound field.
                __builder.AddComponentParameter(6, "ValueExpression", (System.Linq.Expressions.Expression<Func<int?>>)(() => Id));
                __builder.AddComponentParameter(7, "Class", "w-100");
                __builder.AddComponentParameter(8, "Data", Items);
                __builder.AddComponentParameter(9, "TextField", "Perigrafi");
                __builder.AddComponentParameter(10, "ValueField", "Id");
                __builder.AddComponentParameter(11, "Filterable", true);
                __builder.AddComponentParameter(12, "FilterOperator", Telerik.Blazor.StringFilterOperator.Contains);
                // Virtual scrolling renders a window of PageSize rows and positions them from
                // ItemHeight in pixels, so that value has to match the real row height.
                __builder.AddComponentParameter(13, "ScrollMode", Telerik.Blazor.DropDownScrollMode.Virtual);
                __builder.AddComponentParameter(14, "PageSize", 20);
                __builder.AddComponentParameter(15, "ItemHeight", 30m);
                __builder.AddComponentParameter(16, "Enabled", !IsDisabled);
                __builder.AddComponentParameter(17, "DropDownListSettings", (RenderFragment)((__builder2) => {
                        __builder2.OpenComponent<Telerik.Blazor.Components.DropDownListPopupSettings>(18);
                        __builder2.AddComponentParameter(19, "Height", "300px");
                        __builder2.CloseComponent();
                    }));
                __builder.AddComponentParameter(20, "ItemTemplate", (RenderFragment<DoyDto>)((entry) => (__builder2) => {
                        __builder2.AddContent(21, entry.Perigrafi);
                    }));
                __builder.CloseComponent();
            }
        }

        /// <summary>
        /// Awaits SetValuesAsync, so the dropdown callback completes once the change callbacks have
        /// run.
        /// </summary>
        public async Task SetValue(int? id)
        {
            // With a null id no row is passed, so SetValuesAsync keeps the current Id and
            // Perigrafi and looks them up again.
            if (id != null)
            {
                // An id that is not in Items gives a null row here, which then takes the same path
                // as the null branch.
                var item = Items?.FirstOrDefault(x => x.Id == id);
                await SetValuesAsync(item);
            }
            else
            {
                await SetValuesAsync(null);
            }
        }

        /// <inheritdoc />
        public override async Task SetValuesAsync(DoyDto? item = null)
        {
            if (item is not null)
            {
                Id = item.Id;
                Perigrafi = item.Perigrafi;
            }

            // With neither an Id nor a Perigrafi to look up, nothing is selected and no callback
            // fires.
            if (Id == null && string.IsNullOrWhiteSpace(Perigrafi))
            {
                return;
            }

            // Id wins over Perigrafi when both are set, and Perigrafi must match exactly. Writing
            // the match back means an unmatched value clears both: Id 99 absent from Items leaves
            // Id and Perigrafi null.
            Item = Items?.FirstOrDefault(x => Id != null ? x.Id == Id : x.Perigrafi == Perigrafi);
            Id = Item?.Id;
            Perigrafi = Item?.Perigrafi;


            // An unmatched lookup ends here, after Id and Perigrafi have been cleared, without
            // telling the parent.
            if (Item == null)
            {
                return;
            }
            // The three callbacks are started in the listed order but awaited together, so a
            // parent should not count on one finishing before another begins.
            await Task.WhenAll(
                PerigrafiChanged.InvokeAsync(Item.Perigrafi),
                IdChanged.InvokeAsync(Item?.Id),
                OnItemSelected.InvokeAsync(Item)
            );
        }


        /// <inheritdoc />
        public override async Task GetDataAsync()
        {
            // The shared data service is read first; the HTTP call happens only when it has no
            // rows. A non-empty reply is stored back so later loads skip the request, while an
            // empty or null reply leaves Items as the service returned it.
            Items = dataSrv.Get();
            if (Items?.Any() == true)
            {
                return;
            }

            var response = await apiSrv.GetAll();
            if (response != null && response.Any())
            {
                Items = response;
                dataSrv.Set(Items);
            }
        }

        [Inject]
        private DoyDataService dataSrv { get; set; }

        [Inject]
        private DoyHttpService apiSrv {  get; set; }
    }
}

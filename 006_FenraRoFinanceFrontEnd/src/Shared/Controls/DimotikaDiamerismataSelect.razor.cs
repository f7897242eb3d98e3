/*
 * Dropdown for choosing a DimotikoDiamerismaDto by a non-nullable int Id, with its Onomastikh text
 * bound as Perigrafi. GetDataAsync loads Items from dataSrv and falls back to apiSrv, caching a
 * successful result. It then recovers Id from a Perigrafi the parent already set. SetValuesAsync
 * copies a chosen item into Id and Perigrafi; when that pair is found in Items, it raises
 * PerigrafiChanged and OnItemSelected. IdChanged is not raised here.
 */
using System.Linq.Expressions;
using FenraRo.Finance.Core.Abstractions.DimotikaDiamerismata;
using FenraRo.Finance.FrontEnd.Services.Data;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.Shared.Abstract;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.Finance.FrontEnd.Shared.Controls
{
    public class DimotikaDiamerismataSelect : AbstractSelect<DimotikoDiamerismaDto, int, string>
    {
        /// <summary>
        /// dataSrv is read before any request and receives Items after a successful fetch.
        /// </summary>
        [Inject]
        private DimotikaDiamerismataDataService dataSrv { get; set; }
        [Inject]
        private DimotikaDiamerismataHttpService apiSrv { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // Nothing is rendered while IsLoading is true, so the first StateHasChanged in
            // GetDataAsync hides the dropdown.
            if (!IsLoading)
            {
                if (!string.IsNullOrWhiteSpace(Label))
                {
                    __builder.OpenElement(0, "label");
                    __builder.AddContent(1, Label);
                    __builder.CloseElement();
                }
                __builder.OpenComponent<TelerikDropDownList<DimotikoDiamerismaDto, int>>(2);
                __builder.AddComponentParameter(3, "Id", "DDSelect");
                __builder.AddComponentParameter(4, "Value", Id);
                // The non-null int is resolved to its item and awaited through SetValuesAsync, so the
                // null branch in SetValue is reached only when SetValue is called directly.
                __builder.AddComponentParameter(5, "ValueChanged", EventCallback.Factory.Create<int>(this, (int id) => SetValuesAsync(Items?.FirstOrDefault(x => x.Id == id))));
                __builder.AddComponentParameter(6, "ValueExpression", (Expression<Func<int>>)(() => Id));
                __builder.AddComponentParameter(7, "Class", "w-100");
                __builder.AddComponentParameter(8, "Data", Items);
                __builder.AddComponentParameter(9, "TextField", "Onomastikh");
                __builder.AddComponentParameter(10, "ValueField", "Id");
                __builder.AddComponentParameter(11, "Filterable", true);
                __builder.AddComponentParameter(12, "FilterOperator", StringFilterOperator.Contains);
                __builder.AddComponentParameter(13, "ScrollMode", DropDownScrollMode.Virtual);
                __builder.AddComponentParameter(14, "PageSize", 20);
                __builder.AddComponentParameter(15, "ItemHeight", 30m);
                __builder.AddComponentParameter(16, "Enabled", !IsDisabled);
                __builder.AddComponentParameter(17, "DropDownListSettings", (RenderFragment)((RenderTreeBuilder __builder2) =>
                {
                    __builder2.OpenComponent<DropDownListPopupSettings>(18);
                    __builder2.AddComponentParameter(19, "Height", "300px");
                    __builder2.CloseComponent();
                }));
                __builder.AddComponentParameter(20, "ItemTemplate", (RenderFragment<DimotikoDiamerismaDto>)(entry => (RenderTreeBuilder __builder2) =>
                {
                    __builder2.AddContent(21, entry.Onomastikh);
                }));
                __builder.CloseComponent();
            }
        }

        /// <summary>
        /// Blocks on SetValuesAsync. An id missing from Items, or a null id, passes null, which
        /// keeps the current Id and Perigrafi and only re-checks them.
        /// </summary>
        public void SetValue (int? id)
        {
            if (id != null)
            {
                var e = Items?.FirstOrDefault(x=>x.Id == id);
                SetValuesAsync(e).GetAwaiter().GetResult();
            }
            else
            {
                this.SetValuesAsync(null).GetAwaiter().GetResult();
            }
        }
        public override async Task SetValuesAsync(DimotikoDiamerismaDto? item = null)
        {
            if (item != null)
            {
                Id = item.Id;
                Perigrafi = item.Onomastikh;
            }

            // Matching needs a non-blank Perigrafi; with Id set but Perigrafi blank, nothing is
            // selected and no callback fires.
            if (!string.IsNullOrWhiteSpace(Perigrafi))
            {
                // Both Id and Onomastikh must equal the current values. For example, Id 4 paired
                // with the name of a different entry matches nothing and leaves Item null.
                Item = Items?.FirstOrDefault(x => x.Id == Id && x.Onomastikh == Perigrafi) ?? null;

                if (Item != null)
                {
                    Id = Item.Id;
                    Perigrafi = Item.Onomastikh;
                    // Both callbacks are awaited in order, before the re-render below.
                    await PerigrafiChanged.InvokeAsync(Item.Onomastikh);
                    await OnItemSelected.InvokeAsync(Item);
                }
            }
            this.StateHasChanged();            
        }
        /// <summary>
        /// No empty option is inserted here. If the request is null or IsSuccess is false, Items
        /// stays as dataSrv returned it.
        /// </summary>
        public override async Task GetDataAsync()
        {
            IsLoading = true;
            this.StateHasChanged();
            Items = dataSrv.Get();
            
            // A cache hit skips the server fetch below.
            if (Items?.Any() != true)
            {
                var request = await apiSrv.GetAll();
                if (request != null && request.IsSuccess)
                {
                    Items = request.Items;
                    dataSrv.Set(Items);
                }
            }
            
            // After loading, the Id is restored from a description already bound by
            // the parent, e.g. Perigrafi "X" sets Id to the Id of the entry named "X".
            if (!string.IsNullOrWhiteSpace(Perigrafi))
            {
                var item = Items?.FirstOrDefault(x => x.Onomastikh == Perigrafi);
                // The first entry with that name wins; if none matches, Id keeps its previous
                // value.
                if (item != null) Id = item.Id;
            }

            IsLoading = false;    
            this.StateHasChanged();            
        }
    }
}

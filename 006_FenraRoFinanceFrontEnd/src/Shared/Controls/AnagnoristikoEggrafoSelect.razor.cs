/*
 * Dropdown for picking an EidosAnagnoristikouEggrafouDto by its nullable short Id, built on the
 * Telerik drop-down list. GetDataAsync fills Items from dataSrv or, when that is empty, from
 * apiSrv. It stores a fetched list back into dataSrv and prepends an Id 0 entry showing
 * EmptyOptionText. Each selection goes through SetValuesAsync, which matches the item in Items,
 * updates Id and Perigrafi and raises IdChanged, PerigrafiChanged and OnItemSelected. Nothing is
 * rendered while IsLoading is true.
 */
using System.Linq.Expressions;
using FenraRo.Finance.Core.Abstractions;
using FenraRo.Finance.FrontEnd.Services.Data;
using FenraRo.Finance.FrontEnd.Services.Http;
using FenraRo.Finance.FrontEnd.Shared.Abstract;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Components.Rendering;
using Telerik.Blazor;
using Telerik.Blazor.Components;

namespace FenraRo.Finance.FrontEnd.Shared.Controls
{
    public class AnagnoristikoEggrafoSelect : AbstractSelect<EidosAnagnoristikouEggrafouDto, short?, string>
    {
        /// <summary>
        /// dataSrv serves as a cache: Get is read first, and Set stores the list fetched from
        /// apiSrv.
        /// </summary>
        [Inject]
        private EidiAnagnoristikonEggrafonDataService dataSrv { get; set; }
        [Inject]
        private EidiAnagnoristikonEggrafonHttpService apiSrv { get; set; }

        protected override void BuildRenderTree(RenderTreeBuilder __builder)
        {
            // The dropdown is omitted while loading, so it only appears once Items is final.
            if (!IsLoading)
            {
                if (!string.IsNullOrEmpty(Label))
                {
                    __builder.OpenElement(0, "label");
                    __builder.AddContent(1, Label);
                    __builder.CloseElement();
                }
                __builder.OpenComponent<TelerikDropDownList<EidosAnagnoristikouEggrafouDto, short?>>(2);
                __builder.AddComponentParameter(3, "Id", "AnagnoristikoEggrafoSelect");
                __builder.AddComponentParameter(4, "Value", Id);
                // The reported value is resolved against Items and applied asynchronously; a null
                // value resolves no item.
                __builder.AddComponentParameter(5, "ValueChanged", EventCallback.Factory.Create<short?>(this, (short? id) => SetValuesAsync(Items?.FirstOrDefault(x => x.Id == id))));
                __builder.AddComponentParameter(6, "ValueExpression", (Expression<Func<short?>>)(() => Id));
                __builder.AddComponentParameter(7, "Class", "w-100");
                __builder.AddComponentParameter(8, "Data", Items);
                __builder.AddComponentParameter(9, "TextField", "Perigrafi");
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
                __builder.AddComponentParameter(20, "ItemTemplate", (RenderFragment<EidosAnagnoristikouEggrafouDto>)(entry => (RenderTreeBuilder __builder2) =>
                {
                    __builder2.AddContent(21, entry.Perigrafi);
                }));
                __builder.CloseComponent();
            }
        }

        /// <summary>
        /// Synchronous entry for parents that blocks on SetValuesAsync. A null Id, or one not found
        /// in Items, passes null, which keeps the current Id and Perigrafi and only re-matches
        /// them.
        /// </summary>
        public void SetValue(short? id)
        {
            if (id != null)
            {
                var e = Items?.FirstOrDefault(x=> x.Id == id);

                SetValuesAsync(e).GetAwaiter().GetResult();
            }
            else
            {
                SetValuesAsync(null).GetAwaiter().GetResult();
            }
        }

        public override async Task SetValuesAsync(EidosAnagnoristikouEggrafouDto? item = null)
        {
            if (item != null)
            {
                Id = item.Id;
                Perigrafi = item.Perigrafi;
            }

            // Either field may match, so the first item in list order whose Id or Perigrafi equals
            // the current one wins. The Id 0 empty option itself is never matched, and Item
            // becomes null when nothing matches.
            if (Id != null || !string.IsNullOrEmpty(Perigrafi))
            {
                Item = Items?.Where(x => x.Id > 0).FirstOrDefault(x => x.Id == Id || x.Perigrafi == Perigrafi) ?? null;

                if (Item != null)
                {
                    Id = Item.Id;
                    Perigrafi = Item.Perigrafi;
                    // The callbacks run in the order IdChanged, PerigrafiChanged, OnItemSelected,
                    // and each is awaited before the next.
                    await IdChanged.InvokeAsync(Item.Id);
                    await PerigrafiChanged.InvokeAsync(Item.Perigrafi);
                    await OnItemSelected.InvokeAsync(Item);
                }
            }
            StateHasChanged();
        }

        /// <summary>
        /// IsLoading is set and rendered first, so the dropdown is hidden while data is fetched.
        /// </summary>
        public override async Task GetDataAsync()
        {
            IsLoading = true;
            this.StateHasChanged();

            // When the cache already has data, the method returns early after adding the empty
            // option and clearing IsLoading.
            Items = dataSrv.Get();
            if (Items?.Any() == true)
            {
                this.AddNullOption();
                IsLoading = false;
                this.StateHasChanged();
                return;
            }
            else
            {
                // If the request returns null or an empty collection, Items keeps whatever dataSrv
                // returned and no empty option is added.
                ICollection<EidosAnagnoristikouEggrafouDto>? items = await apiSrv.GetAll();
                if (items is not null && items.Any())
                {
                    Items = items.ToList();
                    dataSrv.Set(Items);
                    this.AddNullOption();
                }
            }
            IsLoading = false;
            this.StateHasChanged();
        }

        /// <summary>
        /// Prepends an entry with Id 0 and EmptyOptionText unless an Id 0 entry already exists, so
        /// repeated calls add it once; e.g. Ids [5, 7] become [0, 5, 7].
        /// </summary>
        public override void AddNullOption()
        {
            if (!Items.Any(x => x.Id == 0))
            {
                List<EidosAnagnoristikouEggrafouDto> list = new List<EidosAnagnoristikouEggrafouDto> { new EidosAnagnoristikouEggrafouDto() { Id = 0, Perigrafi = EmptyOptionText } };

                list.AddRange(Items);

                Items = list.ToList();
            }
        }
    }

}

// Stand-in for Telerik UI for Blazor, written from this project's callers.
using Microsoft.AspNetCore.Components;
using Telerik.DataSource;

namespace Telerik.Blazor.Components
{
    /// <summary>Data, fields, filtering and the popup shared by the combo box, drop-down list and multi-select.</summary>
    public abstract class DropDownBase<TItem, TValue, TBind> : TelerikInputBase<TBind>
    {
        [Parameter] public IEnumerable<TItem> Data { get; set; }
        [Parameter] public string TextField { get; set; } = "Text";
        [Parameter] public string ValueField { get; set; } = "Value";
        [Parameter] public bool Filterable { get; set; }
        [Parameter] public StringFilterOperator FilterOperator { get; set; } = StringFilterOperator.StartsWith;
        [Parameter] public RenderFragment<TItem> ItemTemplate { get; set; }
        [Parameter] public int PageSize { get; set; }
        [Parameter] public DropDownScrollMode ScrollMode { get; set; }
        [Parameter] public decimal ItemHeight { get; set; }
        [Parameter] public bool AllowCustom { get; set; }
        [Parameter] public bool ShowClearButton { get; set; } = true;
        /// <summary>The other name callers give ShowClearButton.</summary>
        [Parameter] public bool? ClearButton { get; set; }
        protected bool Clearable => ClearButton ?? ShowClearButton;
        [Parameter] public string Height { get; set; }

        protected bool IsOpen;
        protected string FilterText;
        /// <summary>Items that OnRead returned; null while the data comes from Data.</summary>
        protected List<TItem> ReadItems;
        internal PopupSettings Popup;

        protected virtual bool HasOnRead => false;
        protected virtual Task InvokeReadAsync(DataSourceRequest request, Action<IEnumerable<TItem>> setData) => Task.CompletedTask;

        protected object Field(TItem item, string name)
        {
            var property = item?.GetType().GetProperty(name);
            return property == null ? item : property.GetValue(item);
        }
        protected string TextOf(TItem item) => Field(item, TextField)?.ToString();
        protected TValue ValueOf(TItem item) => ValueConvert.To<TValue>(Field(item, ValueField));
        protected IEnumerable<TItem> Source => ReadItems ?? Data ?? Enumerable.Empty<TItem>();

        protected IEnumerable<TItem> Shown
        {
            get
            {
                if (HasOnRead || !Filterable || string.IsNullOrEmpty(FilterText)) return Source;
                return Source.Where(i => Matches(TextOf(i) ?? "", FilterText));
            }
        }

        private bool Matches(string text, string filter) => FilterOperator switch
        {
            StringFilterOperator.StartsWith => text.StartsWith(filter, StringComparison.CurrentCultureIgnoreCase),
            StringFilterOperator.Eq => string.Equals(text, filter, StringComparison.CurrentCultureIgnoreCase),
            _ => text.Contains(filter, StringComparison.CurrentCultureIgnoreCase)
        };

        protected override Task OnInitializedAsync() => HasOnRead ? ReadAsync() : Task.CompletedTask;

        /// <summary>Asks OnRead for the first page, filtered by the typed text on the text field.</summary>
        protected async Task ReadAsync()
        {
            // Only one first page is ever requested (Skip 0), and a StartsWith filter is sent as
            // Contains. The library's request carries the component's own operator, and it reads
            // further pages as a virtual list scrolls.
            var request = new DataSourceRequest { Skip = 0, PageSize = PageSize };
            if (!string.IsNullOrEmpty(FilterText))
                request.Filters.Add(new FilterDescriptor
                {
                    Member = TextField,
                    MemberType = typeof(string),
                    Operator = FilterOperator == StringFilterOperator.Eq ? Telerik.DataSource.FilterOperator.IsEqualTo : Telerik.DataSource.FilterOperator.Contains,
                    Value = FilterText
                });
            await InvokeReadAsync(request, data => ReadItems = data?.ToList());
        }

        protected async Task FilterAsync(string text)
        {
            FilterText = text;
            IsOpen = true;
            if (HasOnRead) await ReadAsync();
        }

        protected string PopupStyle =>
            "position:absolute;left:0;z-index:1050;background:#fff;border:1px solid #ccc;overflow-y:auto;list-style:none;margin:0;padding:0;" +
            $"max-height:{Popup?.Height ?? Height ?? "200px"};" +
            (Popup?.MinHeight != null ? $"min-height:{Popup.MinHeight};" : "") +
            $"min-width:{Popup?.MinWidth ?? "100%"};" + (Popup?.Width != null ? $"width:{Popup.Width};" : "");
    }

    /// <summary>Popup size settings (ComboBoxPopupSettings and the like) that set the popup of the drop-down around them.</summary>
    public abstract class PopupSettings : ComponentBase
    {
        [CascadingParameter] internal PopupSettingsHost Host { get; set; }
        [Parameter] public string Height { get; set; }
        [Parameter] public string MinHeight { get; set; }
        [Parameter] public string MinWidth { get; set; }
        [Parameter] public string Width { get; set; }
        protected override void OnParametersSet() => Host?.Set(this);
    }

    internal sealed class PopupSettingsHost
    {
        public Action<PopupSettings> Set;
    }

    public class ComboBoxPopupSettings : PopupSettings { }
    public class DropDownListPopupSettings : PopupSettings { }
    public class MultiSelectPopupSettings : PopupSettings { }
    public class SplitButtonPopupSettings : PopupSettings { }
}

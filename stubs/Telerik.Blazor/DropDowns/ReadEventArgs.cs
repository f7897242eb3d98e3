// Stand-in for Telerik UI for Blazor, written from this project's callers.
using System.Collections;
using Telerik.DataSource;

namespace Telerik.Blazor.Components
{
    /// <summary>What a drop-down asks its OnRead handler for, and the Data and Total it answers.</summary>
    public abstract class DropDownReadEventArgs
    {
        protected DropDownReadEventArgs(DataSourceRequest request) => Request = request;
        public DataSourceRequest Request { get; }
        public IEnumerable Data { get; set; }
        public int Total { get; set; }
    }

    public class ComboBoxReadEventArgs : DropDownReadEventArgs { public ComboBoxReadEventArgs(DataSourceRequest request) : base(request) { } }
    public class MultiSelectReadEventArgs : DropDownReadEventArgs { public MultiSelectReadEventArgs(DataSourceRequest request) : base(request) { } }
    public class MultiColumnComboBoxReadEventArgs : DropDownReadEventArgs { public MultiColumnComboBoxReadEventArgs(DataSourceRequest request) : base(request) { } }
}

// Stand-in for Telerik UI for Blazor, written from this project's callers.
using Microsoft.Extensions.DependencyInjection;

namespace Telerik.Blazor
{
    public enum StringFilterOperator { Contains, StartsWith, Eq }
    public enum DropDownScrollMode { Scrollable, Virtual }
    public enum TooltipPosition { Top, Bottom, Left, Right }
    public enum TooltipShowEvent { Hover, Click }
    public enum TabPosition { Top, Left }
    public enum RadioGroupLayout { Vertical, Horizontal }
    public enum TextAreaResizeMode { None, Vertical, Both }
    public enum ButtonType { Button, Submit }
    public enum CalendarView { Month, Year, Decade }
    public enum AnimationType { Expand }
    public enum IconType { Font }

    public static class ThemeConstants
    {
        public static class Button
        {
            public static class ThemeColor { public const string Primary = "primary", Secondary = "secondary", Tertiary = "tertiary"; }
            public static class Shape { public const string Rectangle = "rectangle"; }
        }
        public static class Loader { public static class Size { public const string Medium = "md"; } }
        public static class Badge
        {
            public static class Size { public const string Medium = "md"; }
            public static class Shape { public const string Rectangle = "rectangle"; }
        }
    }
}

namespace Telerik.Blazor.Components
{
    public enum LoaderType { Pulsing }
    public enum LoaderPosition { Top }
}

namespace Telerik.Blazor.Services
{
    public interface ITelerikStringLocalizer
    {
        string this[string name] { get; }
    }
}

namespace Telerik.FontIcons
{
    /// <summary>
    /// Holds only the names the callers use; CANCEL, EDIT and SAVE in upper case are not members of
    /// the library's FontIcon.
    /// </summary>
    public enum FontIcon { Add, ArrowsResizing, Cancel, CANCEL, Check, Copy, CreditCard, EDIT, Excel, FileExcel, Pencil, Plus, Save, SAVE, TableColumns, Trash, TrashCan, Undo, XCircle }
}

namespace Telerik.SvgIcons
{
    /// <summary>
    /// Empty here, while the library's SvgIcon has a static member for each icon.
    /// </summary>
    public static class SvgIcon { }
}

namespace Microsoft.Extensions.DependencyInjection
{
    public static class TelerikServiceCollectionExtensions
    {
        // The stand-in components need no services of their own.
        public static IServiceCollection AddTelerikBlazor(this IServiceCollection services) => services;
    }
}

namespace FenraRo.Finance.Core.Abstractions.UiElements;

/// <summary>
/// An entry of a drawer menu that stands for one value of TValue.
/// </summary>
public class DrawerItem<TValue>
{
}

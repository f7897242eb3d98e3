/*
 * Page layouts for a user; MainLayout = 0 is the default.
 */
namespace FenraRo.AnthropinoDynamiko.DataModel
{
    public enum UserLayout
    {
        MainLayout,
        KioskLayout
    }
}

/*
 * Maps an employee status to a CSS class for a header background: Passive gives bg-danger, and any
 * other value or null gives gradient-header.
 */
using FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;

public static class OrganogrammaUIUtils
{
    public static string KatastasiErgazomenouToBgColor(KatastasiErgazomenou? katastasiErgazomenou)
    {
        if (katastasiErgazomenou != null && katastasiErgazomenou.Value == KatastasiErgazomenou.Passive)
        {
            return "bg-danger";
        }
        else{
            return "gradient-header";
        }
    }
}

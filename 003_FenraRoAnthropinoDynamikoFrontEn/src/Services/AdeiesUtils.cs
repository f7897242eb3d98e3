/*
 * Maps a leave-application status (KatastasiAitisis) to a Bootstrap contextual colour name and a
 * Font Awesome icon class, so the UI can show a status badge.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

public static class AdeiesUtils
{
    /// <summary>
    /// Five statuses have colours of their own. Null, and any other value, gives "info".
    /// </summary>
    public static string KatastasiAitisisToColor(KatastasiAitisis? katastasiAitisis)
    {
        return katastasiAitisis switch
        {
            KatastasiAitisis.Nea => "primary",
            KatastasiAitisis.Ekkremis => "secondary",
            KatastasiAitisis.Lathos => "warning",
            KatastasiAitisis.Aporriptea => "danger",
            KatastasiAitisis.Egkekrimeni => "success",
            _ => "info"
        };
    }
    
    /// <summary>
    /// Uses the same five statuses as the colour mapping. Null, and any other value, gives the
    /// question-circle icon.
    /// </summary>
    public static string KatastasiAitisisToIcon(KatastasiAitisis? katastasiAitisis)
    {
        return katastasiAitisis switch
        {
            KatastasiAitisis.Nea => "fas fa-circle-notch",
            KatastasiAitisis.Ekkremis => "far fa-dot-circle",
            KatastasiAitisis.Lathos => "fas fa-ban",
            KatastasiAitisis.Aporriptea => "far fa-times-circle",
            KatastasiAitisis.Egkekrimeni => "far fa-check-circle",
            _ => "far fa-question-circle",
        };
    }
}

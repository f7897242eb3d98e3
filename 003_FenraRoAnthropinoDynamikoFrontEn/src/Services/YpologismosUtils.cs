using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

/// <summary>
/// Maps payroll-run states to icons and colours for display.
/// </summary>
public static class YpologismosUtils
{
    /// <summary>
    /// Takes a non-nullable state, unlike the colour method, so callers must already have a value.
    /// </summary>
    public static string KatastasiYpologismouToIcon(KatastasiYpologismou katastasiYpologismou)
    {
        // Kleidomenos has its own lock icon; any value outside the listed states gets the
        // question-circle icon.
        return katastasiYpologismou switch
        {
            KatastasiYpologismou.Neos => "fas fa-plus-circle",
            
            KatastasiYpologismou.SeYpologismo => "fas fa-clock",
            
            KatastasiYpologismou.Oloklirothike => "fas fa-check-circle",
            
            KatastasiYpologismou.Sfalma => "fas fa-times-circle",
            
            KatastasiYpologismou.Kleidomenos => "fas fa-lock",
            
            _ => "fas fa-question-circle"
        };
    }

    /// <summary>
    /// Kleidomenos has no colour arm here, so closed runs and null both fall to "secondary".
    /// </summary>
    public static string KatastasiYpologismouToColor(KatastasiYpologismou? katastasiYpologismou)
    {
        return katastasiYpologismou switch
        {
            KatastasiYpologismou.Neos => "primary",
            
            KatastasiYpologismou.SeYpologismo => "info",
            
            KatastasiYpologismou.Oloklirothike => "success",
            
            KatastasiYpologismou.Sfalma => "danger",
            
            _ => "secondary"
        };
    }
}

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
        // Kleisto has its own lock icon; any value outside the listed states gets the
        // question-circle icon.
        return katastasiYpologismou switch
        {
            KatastasiYpologismou.Dimiourgimenos => "fas fa-plus-circle",
            
            KatastasiYpologismou.Ekkremis => "fas fa-clock",
            
            KatastasiYpologismou.Ypologisthike => "fas fa-check-circle",
            
            KatastasiYpologismou.ApotyximenoApoErgodoti => "fas fa-times-circle",
            
            KatastasiYpologismou.Kleisto => "fas fa-lock",
            
            _ => "fas fa-question-circle"
        };
    }

    /// <summary>
    /// Kleisto has no colour arm here, so closed runs and null both fall to "secondary".
    /// </summary>
    public static string KatastasiYpologismouToColor(KatastasiYpologismou? katastasiYpologismou)
    {
        return katastasiYpologismou switch
        {
            KatastasiYpologismou.Dimiourgimenos => "primary",
            
            KatastasiYpologismou.Ekkremis => "info",
            
            KatastasiYpologismou.Ypologisthike => "success",
            
            KatastasiYpologismou.ApotyximenoApoErgodoti => "danger",
            
            _ => "secondary"
        };
    }
}

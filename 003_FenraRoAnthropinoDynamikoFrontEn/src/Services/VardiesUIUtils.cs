/*
 * Picks Bootstrap colour names that compare the hours worked in a week or a day against the limits
 * of a schedule (OrarioDetailDto). A missing schedule always gives "secondary".
 */
using System;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.Services;

public static class VardiesUIUtils
{
    public static string GetOresEvdomadasColor(OrarioDetailDto orario, decimal oresEvdomadas)
    {
        if(orario == null)
            return "secondary";
        
        // Converts weekly minutes to hours without rounding. For example, 2400 minutes gives 40.
        // Then 41 hours is "danger", 39.5 is "warning", and exactly 40 is "primary".
        var oresEvdomadasOrario = Decimal.Divide(orario.LeptaEvdomadiaios, 60);
        if (oresEvdomadas > oresEvdomadasOrario)
            return "danger";
        if (oresEvdomadas < oresEvdomadasOrario)
            return "warning";
        return "primary";
    }
    
    public static string GetOresImerasColor(OrarioDetailDto orario, decimal oresImeras)
    {
        if(orario == null)
            return "secondary";
        
        // With no daily maximum set, any number of hours counts as fine. Reaching the maximum
        // exactly is still "primary"; only going over it is "danger".
        if (orario.MaxOresErgasiasImerisios == null)
            return "primary";
        if (oresImeras > orario.MaxOresErgasiasImerisios.Value)
            return "danger";
        return "primary";
    }
}

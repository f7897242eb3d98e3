/*
 * Maps each of three HrApp values to its HTTP server assembly name. Any other value, such as an
 * undefined cast integer, throws an ArgumentException.
 */
using System;
using FenraRo.AnthropinoDynamiko.DataModel;

namespace FenraRo.AnthropinoDynamiko.Abstractions.Utilities;

public static class ConfigurationHelper
{
    public static string GetHttpServerAssemblyNameByHrAppType(HrApp hrApp)
    {
        return hrApp switch
        {
            HrApp.Organogramma => "FenraRo.AnthropinoDynamiko.OrganogrammaApp.HttpServer",
            HrApp.Prosopiko => "FenraRo.AnthropinoDynamiko.ProsopikoApp.HttpServer",
            HrApp.Misthodosia => "FenraRo.AnthropinoDynamiko.MisthodosiaApp.HttpServer",
            _ => throw new ArgumentException()
        };
    }
}

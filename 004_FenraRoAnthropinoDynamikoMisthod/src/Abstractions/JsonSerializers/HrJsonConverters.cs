/*
 * Installs process-wide Newtonsoft default settings that carry the form-data converter. Call it at
 * startup before any JsonConvert use, because it replaces any earlier DefaultSettings.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.Abstractions.JsonSerializers;

public static class HrJsonConverters
{
    public static void AddNewtonsoftJsonConverters()
    {
        JsonConvert.DefaultSettings = () => new JsonSerializerSettings()
        {
            Converters = new List<JsonConverter>
            {
                new DedomenaEidikisFormasYpologismouJsonConverter(),
            },
        };
    }
}

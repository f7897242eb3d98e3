/*
 * Reads the polymorphic calculation-form data DTO by inspecting a discriminator property and
 * materializing the matching concrete DTO. Writing is handed straight back to the serializer.
 * HrJsonConverters registers this converter globally.
 */
using System;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.Abstractions.JsonSerializers;

public class DedomenaEidikisFormasYpologismouJsonConverter : JsonConverter
{
    public override bool CanConvert(Type objectType)
    {
        // Only the exact declared type matches, not derived types, so the concrete DTOs below are
        // not routed through this converter.
        return typeof(DedomenaEidikisFormasYpologismouDto) == objectType;
    }

    public override object? ReadJson(JsonReader reader, Type objectType, object? existingValue, JsonSerializer serializer)
    {
        // The whole object is buffered as a JObject so the discriminator can be read before a
        // target type is chosen; a JSON null gives null.
        var item = serializer.Deserialize<JObject>(reader);
        if (item is null)
        {
            return null;
        }

        // Tries the PascalCase key first and the camelCase key second, covering both property
        // naming styles.
        if (!item.TryGetValue("EidikiFormaYpologismou", out var propVal))
        {
            item.TryGetValue("eidikiFormaYpologismou", out propVal);
        }
        
        // Enum.TryParse accepts either the member name or its number, so "Imeromisthia" and "3"
        // both select Imeromisthia.
        if (propVal is not null && Enum.TryParse<EidikiFormaYpologismou>(propVal.ToString(), out var eidikiFormaYpologismou))
        {
            switch (eidikiFormaYpologismou)
            {
                case EidikiFormaYpologismou.Yperories:
                    return item.ToObject<DedomenaFormasYpologismouYperoriasDto>();
                case EidikiFormaYpologismou.Imeromisthia:
                    return item.ToObject<DedomenaFormasYpologismouImeromisthionDto>();
                case EidikiFormaYpologismou.Oromisthia:
                    return item.ToObject<DedomenaFormasYpologismouOromisthionDto>();
                case EidikiFormaYpologismou.FormaΑnalysis:
                    return item.ToObject<DedomenaFormasAnalysisDto>();
                case EidikiFormaYpologismou.FormaForou:
                    return item.ToObject<DedomenaFormasYpologismouForou>();
                case EidikiFormaYpologismou.ExodaParastasis:
                    return item.ToObject<DedomenaFormasExodonParastasis>();
            }
        }

        // A missing or unparsable discriminator, or a member with no case above such as Astheneies
        // or Optiko, yields null.
        return null;
    }

    public override void WriteJson(JsonWriter writer, object? value, JsonSerializer serializer)
    {
        serializer.Serialize(writer, value);
    }
}

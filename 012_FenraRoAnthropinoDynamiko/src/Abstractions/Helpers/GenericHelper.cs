/*
 * Builds a protocol redirect URL from the base, a single slash, 'Eggrafa/RedirectToProtocol/', the
 * number and only the year of the date. A null base becomes empty, so the result then begins with
 * '/'.
 */
using System;
using System.Text;

namespace FenraRo.AnthropinoDynamiko.Abstractions.Helpers;

public static class GenericHelper
{
    public static string GetProtocolUrl(string protocolBaseUrl, string aaProtokollou, DateTime imerominiaProtokollou)
    {
        var protocolUrl = protocolBaseUrl ?? "";
        var stringBuilder = new StringBuilder();
        stringBuilder.Append(protocolUrl);
        if (!protocolUrl.EndsWith("/"))
            stringBuilder.Append("/");
        stringBuilder.Append("Eggrafa/RedirectToProtocol/");
        stringBuilder.Append($"{aaProtokollou}/{imerominiaProtokollou.Year}");
        return stringBuilder.ToString();
    }
}

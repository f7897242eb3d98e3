/*
 * Turns a subclass's filter dictionary into a text description of the filters that have values,
 * plus a list of the dictionary's keys. Build calls the abstract BuildFiltersDict once and stores
 * both results, so both properties stay null until Build runs. GetYesNoOfBoolean gives subclasses
 * the values that the formatter treats specially.
 */
using System.Text;

namespace FenraRo.AnthropinoDynamiko.Interfaces;

public abstract class ReportFiltersBase
{
    public List<string> FiltersDictionaryKeys { get; private set; }

    public string PerigrafiEnergonFiltron { get; private  set; }

    public void Build()
    {
        var filtersDict = BuildFiltersDict();
        PerigrafiEnergonFiltron = BuildPerigrafiEnergonFiltron(filtersDict);
        // A null dictionary gives an empty description and an empty key list, never null.
        FiltersDictionaryKeys =
            filtersDict == null ? new List<string>() : filtersDict.Keys.ToList();
    }

    private string BuildPerigrafiEnergonFiltron(Dictionary<string, string> filtersDict)
    {
        if (filtersDict == null)
        {
            return "";
        }


        var sb = new StringBuilder();
        foreach (var keyVal in filtersDict.Select((keyVal, index) => new { index, keyVal }))
        {
            if (!string.IsNullOrWhiteSpace(keyVal.keyVal.Value))
            {
                // A value equal to GetYesNoOfBoolean's true text prints as the key alone, and
                // other non-blank values print as "Key: Value", one per line. For example, {A:
                // Ναι, B: 3, C: ""} gives "A" and "B: 3".
                if (keyVal.keyVal.Value == "Ναι")
                {
                    sb.AppendLine($"{keyVal.keyVal.Key}");
                }
                else
                {
                    sb.AppendLine($"{keyVal.keyVal.Key}: {keyVal.keyVal.Value}");

                }
            }
        }

        var reportFilters = sb.ToString();

        if (reportFilters.EndsWith(", "))
        {
            reportFilters = reportFilters.Substring(0, reportFilters.Length - 2);
        }

        return reportFilters;
    }

    public abstract Dictionary<string, string> BuildFiltersDict();
   
    public string GetYesNoOfBoolean(bool? value, bool showWhenFalse = true)
    {
        // Null input, and false with showWhenFalse off, return null, which the formatter skips as
        // blank.
        if(!value.HasValue) return null;

        if(value.Value) return "Ναι";

        if (!value.Value && showWhenFalse) return "Όχι";

        return null;
    }
}

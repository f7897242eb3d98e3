/*
 * Edits the string value of one configuration option through typed views. The bool and date
 * properties parse and rewrite Model.Value, so the same string serves whichever editor the markup
 * shows. Combo box reads fetch enum pairs from PairsHttpService, and the suffix of the option name
 * picks which enum to load.
 */
using FenraRo.AnthropinoDynamiko.Configuration;
using FenraRo.AnthropinoDynamiko.DataModel;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Services;
using FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Shared;
using FenraRo.AnthropinoDynamiko.Utilities;
using Microsoft.AspNetCore.Components;
using Telerik.Blazor.Components;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.Organogramma.Diaxeirisi.Options
{
    [Layout(typeof(MainLayout))]
    public partial class OptionValueControl : ComponentBase
    {
        //** Input
        [Parameter]
        public ConfigurationOptionDto Model { get; set; } = default!;
        //============================
        //** Injects
        [Inject]
        public PairsHttpService PairsHttpService { get; set; } = default!;
        //============================
        public bool BoolValue
        {
            get
            {
                // A value that does not parse, such as an empty one, reads as false; the setter
                // stores the "True" or "False" text from bool.ToString.
                if (!bool.TryParse(Model.Value, out bool result))
                    return false;

                return result;
            }
            set
            {
                Model.Value = value.ToString();
            }
        }
        public DateTime DateTimeValue
        {
            get
            {
                // A value that does not parse shows the current local time, but Model.Value keeps
                // its old text until the setter runs.
                if (!DateTime.TryParse(Model.Value, out DateTime result))
                    return DateTime.Now;

                return result;
            }
            set
            {
                // Writes a fixed format with seconds and a 'T' separator, and no fractions or
                // offset.
                Model.Value = value.ToString("yyyy-MM-ddTHH:mm:ss");
            }
        }
        /// <summary>
        /// Replaced on every combo read, so it always holds the list from the most recent fetch.
        /// </summary>
        public List<Pair<string, string>> SelectTypeComboList { get; set; } = new List<Pair<string, string>>();


        private async Task GetOptionsForSelectMetaType(ComboBoxReadEventArgs args, string name)
        {
            List<Pair<int, string>>? result = null;
            switch (name)
            {
                // The `var` pattern always matches, so the `when` suffix test alone picks the
                // case; the standalone name also ends with "SistimaOrometrisis", so it enters here
                // and is narrowed below.
                case var sistimaOrometrisis when name.EndsWith("SistimaOrometrisis"):
                    result = await PairsHttpService.GetEnumPairs("SistimaOrometrisis");

                    if (name.EndsWith("OrometrisiServiceStandaloneSistimaOrometrisis"))
                    {
                        // Drops the entry whose display text is "OrometrisiServiceStandalone";
                        // keys become strings so they can be stored as the option value.
                        SelectTypeComboList = result?.Select(x => new Pair<string, string>(x.Key.ToString(), x.Value)).Where(x => x.Value != "OrometrisiServiceStandalone").ToList();
                        break;
                    }

                    SelectTypeComboList = result?.Select(x => new Pair<string, string>(x.Key.ToString(), x.Value)).ToList();
                    break;

                case var TroposEgkriseonAitiseonAdeion when name.EndsWith("TroposEgkriseonAitiseonAdeion"):
                    result = await PairsHttpService.GetEnumPairs("TroposEgkriseonAitiseonAdeion");
                    SelectTypeComboList = result?.Select(x => new Pair<string, string>(x.Key.ToString(), x.Value)).ToList();
                    break;
                case var TroposLeitourgiasAitiseonAdeion when name.EndsWith("TroposLeitourgiasSistimatosEgkriseonAdeion"):
                    result = await PairsHttpService.GetEnumPairs("TroposLeitourgiasSistimatosEgkriseonAdeion");
                    SelectTypeComboList = result?.Select(x => new Pair<string, string>(x.Key.ToString(), x.Value)).ToList();
                    break;
                default:
                    // An option name that ends with none of the known suffixes throws.
                    throw new NotImplementedException();
            }

            // Gives the combo the whole list with its count; no paging or filtering is applied
            // here.
            args.Data = SelectTypeComboList;
            args.Total = SelectTypeComboList.Count;
        }
    }
}

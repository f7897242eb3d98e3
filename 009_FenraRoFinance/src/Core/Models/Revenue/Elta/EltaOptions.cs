/*
 * Minimal SynOptions option set whose only member is a nullable Enabled AppSetting, so it may be
 * true, false or unset.
 */
using FenraRo.Core.EntityFramework.OptionDefinition;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Core.Models.Revenue.Elta
{
    public class EltaOptions : SynOptions
    {
        [AppSetting]
        public bool? Enabled { get; set; }
    }
}

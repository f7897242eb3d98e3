/*
 * Release kinds with Greek Display labels; numbering starts at 1, so the zero default names no
 * member.
 */
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Core.Models.Enums
{
    public enum VersionType
    {
        [Display(Name = "Νέα Έκδοση")]
        Version = 1,
        [Display(Name = "Patch (ex Fixdll)")]
        Hotfix = 2,
        [Display(Name = "Δοκιμαστική")]
        NightBuild = 3,
        [Display(Name = "Ενημέρωση")]
        InformationsAboutApp = 4

    }
}

/*
 * Finance-specific activation status. It adds fixed desktop and module GUIDs, and the status
 * objects for its two modules are created empty, so they are not null at construction.
 */
using FenraRo.Core;
using FenraRo.Core.Models;
using FenraRo.Core.Models.Http;
using System;

namespace FenraRo.Finance.Core.Abstractions
{
    public class FinanceAppActivationStatus : TaldevelAppActivationStatus
    {
        public Guid FinanceDesktopProductId = Guid.Parse("12869fa4-3da0-4fc3-b7a2-f276dd80883d");
        public Guid FinanceApiModuleId = Guid.Parse("64fabf5b-476e-49fb-ca2f-08dc3137038a");
        public ConsoleAppStatusInfoDto FinanceApiModuleStatus { get; set; } = new ConsoleAppStatusInfoDto();
        public Guid WebFinanceEsodaModuleId = Guid.Parse("184a2d0c-1674-4220-ca30-08dc3137038a");
        public ConsoleAppStatusInfoDto WebFinanceEsodaModuleStatus { get; set; } = new ConsoleAppStatusInfoDto();

        /// <summary>
        /// Only CurrentVersion varies per instance. AppProductId and CurrentVersionId are fixed
        /// here, which overrides whatever the base constructor set.
        /// </summary>
        public FinanceAppActivationStatus(string currentVersion)
        {
            AppProductId = Guid.Parse("3ca5bcd7-87a4-4691-bd92-08d4c3962f16");
            CurrentVersionId = 92;
            CurrentVersion = currentVersion;
        }
    }
}

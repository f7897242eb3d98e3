using System;
using System.Linq;

namespace FenraRo.Finance.Core
{
    /// <summary>
    /// Authorization roles, policy names and scopes.
    /// </summary>
    public class AuthPolicies
    {
        /// <summary>
        /// Only scopes listed here can appear in GetFinScopeChain results, so any new scope must be
        /// added here or it will never be returned as a parent.
        /// </summary>
        private static readonly string[] allScopes =
        {
            "FenraRo.Finance.Basic",
            "FenraRo.Finance.Full",
            "FenraRo.Finance.Atm.Basic",
            "FenraRo.Finance.Supplies.Full",
            "FenraRo.Finance.SuppliesThirdParties.Read",
            "FenraRo.Finance.Supplies.Parastatika.Read",
            "FenraRo.Finance.Supplies.Parastatika.Write",

            "FenraRo.Finance.Revenue.Basic",
            "FenraRo.Finance.Revenue.Full",
            "FenraRo.Finance.Revenue.Triplotipa.Read",
            "FenraRo.Finance.Revenue.Triplotipa.Write",
            "FenraRo.Finance.Revenue.Grammatia.Read",
            "FenraRo.Finance.Revenue.Grammatia.Write",
            "FenraRo.Finance.Revenue.Diagrafes.Read",
            "FenraRo.Finance.Revenue.Diagrafes.Write",

            "FenraRo.Finance.Revenue.PraxeisEidopoiisis.Read",
            "FenraRo.Finance.Revenue.PraxeisEidopoiisis.Write",

            "FenraRo.Finance.Warehouse.Basic",
            "FenraRo.Finance.Warehouse.DeltiaAnalosis",
            "FenraRo.Finance.Warehouse.DeltiaApothikis",
            "FenraRo.Finance.Warehouse.DeltiaEndodiakinisis",

            "FenraRo.Finance.Trapezes.Read",
            "FenraRo.Finance.Trapezes.Write",

            "FenraRo.Finance.Epaggelmata.Write"
        };

        /// <summary>
        /// This App's Role.
        /// </summary>
        public const string AppRoleSuperAdmin = "SuperAdmin";

        public const string AppRoleFinance = "TaldevelUser.Finance";

        /// <summary>
        /// The Scope for finance's full Access.
        /// </summary>
        public const string FinanceFull = "FinanceFullPolicy";

        public const string TaldevelEcosystem = "TaldevelEcosystemPolicy";

        public const string SuperAdmin = "SuperAdminPolicy";

        /// <summary>
        /// The Scope for accessing basic info for finance app's users.
        /// </summary>
        public const string FinanceBasic = "FinanceBasicPolicy";
        public const string FinanceUser = "FinanceUserPolicy";

        /// <summary>
        /// The Scope for accessing Civilian Info
        /// </summary>
        public const string Civilian = "CivilianPolicy";

        public const string CivilianRevenue = "CivilianRevenuePolicy";

        public const string RevenueFull = "RevenueFullPolicy";

        public const string AtmBasic = "AtmBasicPolicy";

        public const string SuppliesFull = "SuppliesFullPolicy";

        public const string WarehouseBasic = "WarehouseBasicPolicy";

        public const string WarehouseDeltiaAnalosis = "WarehouseDeltiaAnalosisPolicy";

        public const string WarehouseDeltiaApothikis = "WarehouseDeltiaApothikisPolicy";

        public const string WarehouseDeltiaEndodiakinisis = "WarehouseDeltiaEndodiakinisisPolicy";

        public const string ParastatikaDapanonRead = "ParastatikaDapanonReadPolicy";

        public const string ParastatikaDapanonWrite = "ParastatikaDapanonWritePolicy";

        public const string TriplotipaRead = "TriplotipaReadPolicy";

        public const string TriplotipaWrite = "TriplotipaWritePolicy";

        public const string DiagrafesRead = "DiagrafesReadPolicy";

        public const string DiagrafesWrite = "DiagrafesWritePolicy";

        public const string GrammatiaRead = "GrammatiaReadPolicy";

        public const string GrammatiaWrite = "GrammatiaWritePolicy";

        public const string PraxeisEidopoiisisRead = "PraxeisEidopoiisisReadPolicy";

        public const string PraxeisEidopoiisisWrite = "PraxeisEidopoiisisWritePolicy";

        public const string TrapezesRead = "TrapezesReadPolicy";

        public const string TrapezesWrite = "TrapezesWritePolicy";

        public const string EpaggelmataWrite = "EpaggelmataWritePolicy";

        public const string SuppliesThirdPartiesRead = "SuppliesThirdPartiesReadPolicy";

        public const string RevenueThirdPartiesRead = "RevenueThirdPartiesReadPolicy";
        public const string RevenueThirdPartiesWrite = "RevenueThirdPartiesWritePolicy";

        public const string PublicWorks = "PublicWorksPolicy";

        /// <summary>
        /// Θα πρέπει όλες οι permissions Read,Basic & Full να τελειώνουν με αυτά τα strings επειδή βασιζόμαστε σε αυτά για
        /// να επιστρέψουμε ολόκληρο το tree των ισοδύναμων (parent) permissions για κάποιο scope.
        ///-----------------------------------------
        /// if permission.Ends("Read")... μπορεί να επιστρέψει την αντίστοιχη το Write permission 
        /// if permission.Ends("Full") | permission.Ends("Basic") μπορεί να επιστρέψει αντίστοιχες ένα ή κανένα permission
        /// </summary>
        public static string[] GetFinScopeChain(string scope)
        {
            // Empty strings mean "none"; they are filtered out before returning.
            string oppositeReadWrite = string.Empty;
            string oppositeBasicFull = string.Empty;
            string[] allParents = Array.Empty<string>();
            // Scopes outside the prefix get only "FenraRo.Finance.Full" (if listed) plus
            // themselves.
            if (scope.StartsWith("FenraRo.Finance."))
            {
                // Skip(2) drops "FenraRo" and "Finance", leaving the module path.
                string[] parts = scope.Split('.').Skip(2).ToArray();
                // A single segment such as "Full" or "Basic" has no parents beyond the global Full
                // scope.
                if (parts.Length > 1)
                {
                    // we shouldn't include the last element because it is the variable one and it will be added at the end of this funcion
                    parts = parts.Take(parts.Length - 1).ToArray();

                    if (scope.EndsWith(".Read"))
                    {
                        oppositeReadWrite = "FenraRo.Finance." + string.Join(".", parts) + ".Write";
                    }
                    else if (scope.EndsWith(".Basic"))
                    {
                        oppositeBasicFull = "FenraRo.Finance." + string.Join(".", parts) + ".Full";
                    }
                    // One Full scope per prefix length, e.g. parts [Revenue, Triplotipa] yields
                    // Revenue.Full and Revenue.Triplotipa.Full.
                    allParents = Enumerable.Range(0, parts.Length).Select(i => "FenraRo.Finance." + string.Join(".", parts.Take(i + 1)) + ".Full").ToArray();
                }
            }

            // The scope is filtered out and appended last, so it always appears exactly once, as
            // the final element, even if it is not in allScopes.
            return allParents.Union(new[] { "FenraRo.Finance.Full", oppositeReadWrite, oppositeBasicFull })
                .Where(x => !string.IsNullOrEmpty(x) && allScopes.Contains(x) && !x.Equals(scope)).Distinct().ToArray().Union(new[] { scope }).ToArray();
        }

        /// <summary>
        /// Every entry currently has the prefix, so this returns the whole list.
        /// </summary>
        public static string[] GetFinanceScopes() => allScopes.Where(x => x.StartsWith("FenraRo.Finance.")).ToArray();
    }
}

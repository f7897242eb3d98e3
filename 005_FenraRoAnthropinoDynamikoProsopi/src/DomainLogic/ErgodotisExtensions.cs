/*
 * Small helpers for employer data: classifying an EidosErgodoti as public-law or not, giving a
 * printed abbreviation for some kinds, and stripping separators from an IBAN string.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    public static class ErgodotisExtensions
    {
        /// <summary>
        /// Every employer kind except Epicheirisi and AnonimiEtairia counts as public-law, including any
        /// kind added later.
        /// </summary>
        public static bool IsDimosiouDikaiou(this EidosErgodoti eidosErgodoti)
        {
            switch (eidosErgodoti) {
                case EidosErgodoti.Epicheirisi:
                    return false;
                case EidosErgodoti.AnonimiEtairia:
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Only three kinds have an abbreviation; every other kind, including Epicheirisi, returns
        /// an empty string.
        /// </summary>
        public static string GetSyntomografiaEidousErgodoti(this EidosErgodoti eidosErgodoti)
        {
            switch (eidosErgodoti) {
                case EidosErgodoti.OrganismosTopikisAftodiioikisis:
                    return "O.T.A";
                case EidosErgodoti.NomikoProsopoDimosiou:
                    return "Ν.Π.Δ.Δ";
                case EidosErgodoti.AnonimiEtairia:
                    return "A.E";

                default:
                    return string.Empty;
            }
        }

        /// <summary>
        /// Removes only spaces and hyphens and keeps case and all other characters; a null string
        /// throws NullReferenceException at the first Replace.
        /// </summary>
        public static string TrimIban(this string iban)
        {
            iban = iban.Replace(" ", "");
            iban = iban.Replace("-", "");
            return iban;
        }
    }
}

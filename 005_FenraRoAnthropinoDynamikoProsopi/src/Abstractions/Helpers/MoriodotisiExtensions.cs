/*
 * Chooses four weighting shares by the position type of an evaluated employee. It passes them,
 * together with the employee, to a new MoriodotisiErgazomenosVathmologisiInfo that carries the
 * score breakdown. The shares are fixed per position type, and any type outside the three handled
 * cases throws.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;
using System;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions.Helpers
{
    public static class MoriodotisiExtensions
    {
        public static MoriodotisiErgazomenosVathmologisiInfo GetSynolikiVathmologiaInfo(this IMoriodotisiErgazomenos moriodotisiErgazomenos)
        {
            // A null input returns null rather than throwing, so callers have to check the result.
            if (moriodotisiErgazomenos == null)
            {
                return null;
            }

            // default τιμές για περίπτωση Διευθυντή
            decimal moriaYpiresiasPososto = 0.35m;
            decimal moriaTitlonSpoudonPososto = 0.20m;
            decimal moriaEpimorfosisPososto = 0.20m;
            decimal moriaExeidikeisisPososto = 0.25m;

            // In each handled case the four shares sum to 1.00. For example, Tmimatos gives 0.25 +
            // 0.25 + 0.10 + 0.40.
            switch (moriodotisiErgazomenos.EidosThesis)
            {
                case MoriodotisiEidosThesis.Dieuthinsis:

                    // default τιμές για περίπτωση Διευθυντή
                    break;

                case MoriodotisiEidosThesis.GenikisDieuthinsis:

                    // default τιμές για περίπτωση Γενικό Διευθυντή, Αν. Γεν. Διευθυντή
                    moriaYpiresiasPososto = 0.25m;
                    moriaTitlonSpoudonPososto = 0.25m;
                    moriaEpimorfosisPososto = 0.15m;
                    moriaExeidikeisisPososto = 0.35m;

                    break;

                case MoriodotisiEidosThesis.Tmimatos:

                    // default τιμές για περίπτωση Τμήμα
                    moriaYpiresiasPososto = 0.25m;
                    moriaTitlonSpoudonPososto = 0.25m;
                    moriaEpimorfosisPososto = 0.1m;
                    moriaExeidikeisisPososto = 0.4m;
                    break;

                // Any other position type, including an unset or newly added enum value, throws an
                // ArgumentException with no message.
                default:
                    throw new ArgumentException();
            }

            // επέστρεψε αποτέλεσμα
            return new MoriodotisiErgazomenosVathmologisiInfo(
                moriodotisiErgazomenos,
                moriaYpiresiasPososto,
                moriaTitlonSpoudonPososto,
                moriaEpimorfosisPososto,
                moriaExeidikeisisPososto
                );
        }
    }
}

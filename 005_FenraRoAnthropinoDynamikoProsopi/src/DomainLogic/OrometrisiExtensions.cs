/*
 * Holds two punch-clock rules: which punch types may follow the previous one, and which entry time
 * counts toward worked time when an expected entry exists.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

public static class OrometrisiExtensions
{
    /// <summary>
    /// Acts as a small state machine: with no earlier punch only arrival is allowed, and each exit
    /// must be followed by its matching return. After arrival or either return, a break exit, an
    /// external-work exit or departure may follow, and departure leads back to arrival.
    /// </summary>
    public static List<EidosEggrafisOras> GetAvailableEidiChtypimatonByEidosTeleftaiou(this EidosEggrafisOras? eidosTeleftaiouChtypimatos)
    {
        var result = new List<EidosEggrafisOras>();

        if (eidosTeleftaiouChtypimatos == null)
        {
            result.Add(EidosEggrafisOras.Proselefsi);
        }
        else
        {
            switch (eidosTeleftaiouChtypimatos)
            {
                case EidosEggrafisOras.Proselefsi:
                case EidosEggrafisOras.DialeimmaEisodos:
                case EidosEggrafisOras.ExoterikiErgasiaEisodos:
                    result.Add(EidosEggrafisOras.DialeimmaExodos);
                    result.Add(EidosEggrafisOras.ExoterikiErgasiaExodos);
                    result.Add(EidosEggrafisOras.Apochorisi);
                    break;
                case EidosEggrafisOras.Apochorisi:
                    result.Add(EidosEggrafisOras.Proselefsi);
                    break;
                case EidosEggrafisOras.ExoterikiErgasiaExodos:
                    result.Add(EidosEggrafisOras.ExoterikiErgasiaEisodos);
                    break;
                case EidosEggrafisOras.DialeimmaExodos:
                    result.Add(EidosEggrafisOras.DialeimmaEisodos);
                    break;
                default:
                    // Any value not listed above allows every punch type.
                    result.AddRange(Enum.GetValues(typeof(EidosEggrafisOras)).Cast<EidosEggrafisOras>());
                    break;
            }
        }

        return result;
    }

    /// <summary>
    /// Επιστρέφει την ώρα εισόδου που μετράει στα δεδουλευμένα.
    /// Αν δεν υπάρχει προβλεπόμενη είσοδος επιστρέφεται η πραγματική είσοδος.
    /// Αν η είσοδος έγινε νωρίτερα από την προβλεπόμενη, μετράνε το πολύ τα λεπτά της ρύθμισης πριν την προβλεπόμενη είσοδο.
    /// </summary>
    public static DateTime? GetOraEisodouPouMetraeiStaDedoulevmena(this IDedoulevmeno dedoulevmeno, int optionLeptaPrinTinOraEnarxisPouMetraneStaDedoulevmena)
    {
        if (dedoulevmeno?.Eisodos == null)
        {
            return null;
        }

        if (dedoulevmeno.ProvlepomeniEisodos == null)
        {
            return dedoulevmeno.Eisodos.Value;
        }
        else
        {
            DateTime apsolutoEisodos = dedoulevmeno.Eisodos.Value;
            DateTime provlepomeniEisodos = dedoulevmeno.ProvlepomeniEisodos.Value;

            // Positive when the employee came in early, e.g. expected 09:00 and actual 08:40 give
            // 20.
            double leptaApLeptaEggrafis = (provlepomeniEisodos - dedoulevmeno.Eisodos.Value).TotalMinutes;

            if (leptaApLeptaEggrafis > 0)
            {
                // Early minutes are capped by the setting: with a setting of 10 the entry counts
                // from 08:50, and with 0 or less it counts from 09:00. A late entry such as 09:10
                // is not changed.
                double minPrologi = optionLeptaPrinTinOraEnarxisPouMetraneStaDedoulevmena > 0 ? Math.Min(optionLeptaPrinTinOraEnarxisPouMetraneStaDedoulevmena, leptaApLeptaEggrafis) : 0;
                apsolutoEisodos = dedoulevmeno.ProvlepomeniEisodos.Value.AddMinutes(-minPrologi);
            }
            return apsolutoEisodos;
        }
    }
}

/*
 * Answers questions about a work schedule and its shifts: which weekdays it covers, which shift
 * applies to a date, how many minutes count for a day or a week, whether a shift runs past
 * midnight, and how to show it as text. A schedule whose shifts all lack a start time is treated
 * as free. A schedule whose shifts all have positive minutes, set days and no start time is
 * treated as a weekly total. In both cases shift minutes are spread over the shift's days instead
 * of being read as one day's length. Day lookups go through GetVardiaOrariouGiaImera, which throws
 * when the schedule has no shifts, so the methods built on it share that precondition. The text
 * output is built from GetVardiesOrariouDictionary.
 */
using System.Text;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using FenraRo.AnthropinoDynamiko.Utilities.Logic;
using FenraRo.Core.Extensions;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

public static class OrarioExtensions
{
    /// <summary>
    /// True only when the schedule is non-null and at least one shift has no start time; a null
    /// shift list gives false.
    /// </summary>
    public static bool HasVardiaXorisOraEnarxis(this OrarioDetailDto orario) =>
        orario != null && orario.Vardies?.Any(v => v.OraEnarxis == null) == true;

    /// <summary>
    /// Together with the check below this means at least one shift exists and every shift lacks a
    /// start time, so schedules that mix timed and untimed shifts are not free.
    /// </summary>
    public static bool IsEleftheroOrario(this OrarioDetailDto orario) =>
        HasVardiaXorisOraEnarxis(orario) && IsValidEleftheroOrario(orario);

    public static bool IsValidEleftheroOrario(this OrarioDetailDto orario) =>
        HasVardiaXorisOraEnarxis(orario) && orario?.Vardies?.All(v => v.OraEnarxis == null) == true;

    /// <summary>
    /// For free schedules the shift minutes are already weekly totals and are summed as they are;
    /// otherwise each shift's weekly minutes come from LeptaEvdomadiaios.
    /// </summary>
    public static int CalculateLeptaEvdomadiaiosFromVardia(this OrarioDetailDto orario)
    {
        if (orario.EidosOrariou == EidosOrariou.Metavallomeno)
        {
            throw new Exception("Method should not be called for metavallomena Oraria");
        }

        return !orario.IsEleftheroOrario() ? 
            orario.Vardies.Sum(v => v.LeptaEvdomadiaios()) : 
            orario.Vardies.Sum(v => v.Lepta); //Για το ελεύθερο δεν έχει ημέρες δουλειάς
    }

    public static decimal ImerisiesOresVardias(this OrarioVardiaDto vardia, OrarioDetailDto orario)
    {
        // Non-free shifts convert their own length to hours, e.g. 450 minutes gives 7.50.
        if (!orario.IsEleftheroOrario())
            return Math.Round((decimal)vardia.Lepta / 60, 2);        

        // The count of set bits in the day flags is the number of worked days; the division below
        // is on integers, so 2400 or 2402 minutes over 5 days both give 480 and then 8.00 hours.
        int countDaysWorked = ((int)vardia.ImeresEvdomadas).GetSetBitCount();

        // ΩΡΕΣ ΕΡΓΑΣΙΑΣ ΣΤΟ ΕΛΕΥΘΕΡΟ ΩΡΑΡΙΟ)
        return decimal.Round((decimal)(vardia.Lepta / countDaysWorked) / 60, 2);
    }

    public static IEnumerable<DayOfWeek> ImeresEvdomadas(this OrarioDetailDto orario)
    {
        // The HashSet merges days shared by several shifts, so each weekday appears at most once;
        // a schedule without shifts yields an empty set.
        HashSet<DayOfWeek> days = [];

        if (orario.Vardies != null)
        {
            foreach (OrarioVardiaDto vardia in orario.Vardies)
            {
                foreach (DayOfWeek day in Evdomada.GetWeekDays(vardia.ImeresEvdomadas))
                {
                    days.Add(day);
                }
            }
        }

        return days;
    }

    public static bool Contains(this OrarioDetailDto orario, DayOfWeek dayOfWeek)
    {
        // Returns true as soon as any shift covers the day; a null schedule or a null or empty
        // shift list gives false.
        if (orario?.Vardies?.Count() > 0)
        {
            foreach (OrarioVardiaDto vardia in orario.Vardies)
            {
                if (vardia.Contains(dayOfWeek))
                {
                    return true;
                }
            }
        }

        return false;
    }

    public static bool Contains(this OrarioDetailDto orario, DateTime imera)
    {
        return orario.Contains(imera.DayOfWeek);
    }    

    /// <summary>
    /// Επιστρέφει την βάρδια που αντιστοιχεί σε συγκεκριμένη ημέρα της εβδομάδας
    /// </summary>
    public static OrarioVardiaDto? GetVardiaOrariouGiaImera(this OrarioDetailDto orario, DayOfWeek dayOfWeek)
    {
        if (orario == null)
        {
            throw new Exception("Το ωράριο είναι null, GetVardiaOrariouGiaImera");
        }

        // Throws instead of returning null here, so a null result below only means that no shift
        // covers that day.
        if (orario.Vardies == null || orario.Vardies.Any() == false)
        {
            throw new Exception($"Το ωράριο {orario.Perigrafi} δεν έχει καταχωρημένη βάρδια, GetVardiaOrariouGiaImera");
        }

        return
            orario?
            .Vardies?
            .FirstOrDefault(v => v.Contains(dayOfWeek));
    }

    public static OrarioVardiaDto? GetVardiaOrariouGiaImera(this OrarioDetailDto orario, DateTime imera)
    {
        return orario.GetVardiaOrariouGiaImera(imera.DayOfWeek);
    }

    public static int LeptaOrariouImeras(this OrarioDetailDto orario, DayOfWeek dayOfWeek)
    {
        // A null schedule returns 0, but a schedule without shifts throws through
        // GetVardiaOrariouGiaImera.
        if (orario == null)
        {
            return 0;
        }

        if (orario.OrizetaiSanSynoloOronEvdomadiaios())
        {
            OrarioVardiaDto? vardia = orario.GetVardiaOrariouGiaImera(dayOfWeek);

            if (vardia != null)
            {
                // Weekly-total shifts are split evenly over their days, e.g. 2400 minutes on five
                // days gives 480 for any of them.
                List<DayOfWeek> weekdaysWork = [.. Evdomada.GetWeekDays(vardia.ImeresEvdomadas)];
                return vardia.Lepta / weekdaysWork.Count;
            }
            return 0;
        }

        // Otherwise the matching shift's own length is used, and 0 when no shift covers the day.
        OrarioVardiaDto? vardiaOri = orario.GetVardiaOrariouGiaImera(dayOfWeek);
        return vardiaOri?.Lepta ?? 0;
    }

    public static int LeptaOrariouImeras(this OrarioDetailDto orario, DateTime imera)
    {
        return orario.LeptaOrariouImeras(imera.DayOfWeek);
    }

    public static bool EinaiImeraErgasimiVaseiOrariou(this OrarioDetailDto orario, DateTime imera)
    {
        // Also throws for a schedule without shifts, since the lookup goes through
        // GetVardiaOrariouGiaImera.
        OrarioVardiaDto? vardia = orario.GetVardiaOrariouGiaImera(imera);

        return vardia != null;
    }

    public static bool SynexizeiToOrarioKaiTinEpomeniImera(this OrarioVardiaDto vardia)
    {
        var leptaErgasias = vardia.Lepta;

        if (leptaErgasias == 0 || vardia.OraEnarxis == null)
        {
            return false;
        }

        // Start plus length is compared with the 1440 minutes of a day: a 22:00 start with 480
        // minutes reaches 1800 and returns true, while a shift ending exactly at midnight returns
        // false.
        return leptaErgasias + vardia.OraEnarxis.Value.TotalMinutes > TimeSpan.FromDays(1).TotalMinutes;
    }

    public static bool SynexizeiIVardiaKaiTinEpomeniImera(this ErgazomenosVardiaDto vardiaErgazomenoou)
    {
        if (vardiaErgazomenoou == null)
        {
            return false;
        }

        // Only day-of-month numbers are compared: from the 31st to the 1st, Apo plus one day is
        // the 1st, so this returns true.
        return vardiaErgazomenoou.Eos.Day == vardiaErgazomenoou.Apo.AddDays(1).Day;
    }

    public static bool DouleveiKaiTinProigoumeniKaiSxolaeiNoriteraMesaStinImeraAnaforas(this List<ErgazomenosVardiaDto> vardiesErgazomenou, DateTime imeraAnaforas)
    {
        // Takes the first shift that starts on the day before the reference date and reports
        // whether it ends on the reference date itself.
        var epomeniVardiaErgazomenou =
            vardiesErgazomenou
            .FirstOrDefault
            (
                v => v.Apo.Date == imeraAnaforas.Date.AddDays(-1)
            );

        if (epomeniVardiaErgazomenou == null)
        {
            return false;
        }

        return epomeniVardiaErgazomenou.Eos.Date == imeraAnaforas.Date;
    }

    public static bool? PernaeiKaiStinEpomeniImera(this OrarioDetailDto orario, DateTime imera)
    {
        var leptaVardiaFromOrario = orario.LeptaOrariouImeras(imera);
        var vardiaOrariou = orario.GetVardiaOrariouGiaImera(imera);

        if (leptaVardiaFromOrario == 0 || vardiaOrariou == null)
        {
            return false;
        }

        // Without a start time, crossing into the next day cannot be judged, so null is returned
        // instead of false.
        if (vardiaOrariou.OraEnarxis == null)
        {
            return null;
        }

        // Same 1440-minute comparison as SynexizeiToOrarioKaiTinEpomeniImera, but using the day's
        // minutes from LeptaOrariouImeras.
        return (leptaVardiaFromOrario + vardiaOrariou.OraEnarxis.Value.TotalMinutes > TimeSpan.FromDays(1).TotalMinutes);
    }

    public static bool? DouleveiKaiTinProigoumeniKaiSxolaeiNoriteraMesaStinImeraAnaforas(this OrarioDetailDto orario, DateTime imeraAnaforas)
    {
        // Asks about the previous day's shift, so null, false and exceptions carry over from
        // PernaeiKaiStinEpomeniImera.
        return
            orario
            .PernaeiKaiStinEpomeniImera(imeraAnaforas.AddDays(-1));
    }

    public static bool OrizetaiSanSynoloOronEvdomadiaios(this OrarioDetailDto orario)
    {
        if (orario == null)
        {
            return false;
        }

        // An empty shift list passes All and returns true.
        return
            orario
            .Vardies
            .All
            (
                v => v.Lepta > 0
                && v.OraEnarxis == null
                && v.ImeresEvdomadas != DataModel.ImeresEvdomadas.None
            );
    }

    /// <summary>
    /// Returnes the Lepta of the orario for a specific date or if
    /// startDate is null for todays date
    /// </summary>
    public static int GetLeptaRandomErgasimisImeras(OrarioDetailDto orario, DateTime? startDate = null)
    {
        startDate ??= DateTime.Now;
        DayOfWeek? dayOfWeek = startDate.Value.DayOfWeek;

        // Προσπερνάμε μη εργάσιμες ημέρες (π.χ. Σαββατοκύριακο)
        int checkedDays = 0;
        // Walks back one day at a time, at most seven steps; from a Sunday with only Monday to
        // Friday shifts it stops on Friday, and if no day is covered it ends on the same weekday a
        // week back, which yields 0 minutes.
        while (orario.EinaiImeraErgasimiVaseiOrariou(startDate.Value) == false && checkedDays < 7)
        {
            startDate = startDate.Value.AddDays(-1);
            dayOfWeek = startDate.Value.DayOfWeek;
            checkedDays++;
        }

        return orario.LeptaOrariouImeras(dayOfWeek.Value);
    }

    public static OrarioDetailDto GetOrarioOrDefault(this IEnumerable<OrarioErgazomenouMeOrarioDetailDto>? orariaErgazomenou, DateTime onDate, int? ergazomenosId, bool useDefaultOrarioIfNull)
    {
        if (ergazomenosId != null)
        {
            // A null list becomes empty, so the default fallback below can still apply.
            orariaErgazomenou = orariaErgazomenou?.Where(o => o.ErgazomenosId == ergazomenosId) ?? new List<OrarioErgazomenouMeOrarioDetailDto>();
        }

        // Among the entries whose period contains the date, the one with the latest Apo wins; with
        // no match and the fallback off, the result stays null.
        OrarioDetailDto? orarioErgazomenou =
            orariaErgazomenou?
            .Where(x => onDate.IsDateInPeriod(x.Apo, x.Eos))
            .OrderByDescending(x => x.Apo)
            .FirstOrDefault()?.Orario;

        if (orarioErgazomenou == null && useDefaultOrarioIfNull)
        {
            orarioErgazomenou = GetTypikoOrarioKathimerines();
        }

        return orarioErgazomenou;
    }

    public static OrarioDetailDto GetTypikoOrarioKathimerines()
    {
        // One shift on the Kathimerines days, starting at 08:00 and lasting 480 minutes, i.e.
        // ending at 16:00.
        return new OrarioDetailDto() 
        { 
            Id = -1, 
            PliresOrario = true, 
            EidosOrariou = EidosOrariou.Stathero, 
            ImeresApasxolisisOrariou = ImeresApasxolisisOrariou.PentaImeri, 
            SynoloVardion = 1, 
            Vardies = new List<OrarioVardiaDto>() {
                new OrarioVardiaDto{ Id = -1, ImeresEvdomadas = DataModel.ImeresEvdomadas.Kathimerines, OraEnarxis = TimeSpan.FromHours(8), Lepta = 480 }
            } 
        };
    }

    public static Dictionary<string, string> GetVardiesOrariouDictionary(this OrarioDetailDto orario)
    {
        // Keys are day descriptions; when several shifts fall on the same day, their texts are
        // joined with ", ".
        Dictionary<string, string> parts = new();

        List<ImeresEvdomadas> weekdays = new() { DataModel.ImeresEvdomadas.Deftera, DataModel.ImeresEvdomadas.Triti, DataModel.ImeresEvdomadas.Tetarti, DataModel.ImeresEvdomadas.Pempti, DataModel.ImeresEvdomadas.Paraskevi };
        List<ImeresEvdomadas> weekends = new() { DataModel.ImeresEvdomadas.Savvato, DataModel.ImeresEvdomadas.Kyriaki };

        if (orario.Vardies != null)
        {

            foreach (OrarioVardiaDto vardia in orario.Vardies)
            {
                // Any shift with no minutes or no days discards what was collected and yields an
                // empty dictionary.
                if (vardia.Lepta == 0 || vardia.ImeresEvdomadas == DataModel.ImeresEvdomadas.None)
                {
                    return new Dictionary<string, string>();
                }

                // Timed shifts show a range; TimeSpan hh wraps past 24 hours, so 22:00 plus 480
                // minutes shows "22:00 - 06:00". Weekly-total or untimed shifts show daily hours
                // from ImerisiesOresVardias.
                string zoneValue = !orario.OrizetaiSanSynoloOronEvdomadiaios() && vardia.OraEnarxis != null ?
                   $"{vardia.OraEnarxis.Value.ToString("hh\\:mm")} - {vardia.OraEnarxis.Value.Add(TimeSpan.FromMinutes(vardia.Lepta)).ToString("hh\\:mm")}" :
                   $"{vardia.ImerisiesOresVardias(orario)} Ώρες (ΕΛΕΥΘΕΡΟ)";
                
                foreach (KeyValuePair<int, string> dayOfWork in EnumExtensions.EnumToListWithIntKey<ImeresEvdomadas>())
                {
                    var currentDay = (ImeresEvdomadas)dayOfWork.Key;
                    var name = currentDay.GetDescription();
                    var isWeekDay = weekdays.Contains(currentDay);
                    var isWeekend = weekends.Contains(currentDay);
                    var hasKathimerines = vardia.ImeresEvdomadas.HasFlag(DataModel.ImeresEvdomadas.Kathimerines);
                    var hasWeekend = vardia.ImeresEvdomadas.HasFlag(DataModel.ImeresEvdomadas.Savvatokyriako);

                    switch (currentDay)
                    {
                        case DataModel.ImeresEvdomadas.None:
                        case DataModel.ImeresEvdomadas.Oles:
                            break;
                        default:
                            if (vardia.ImeresEvdomadas.HasFlag((ImeresEvdomadas)dayOfWork.Key))
                            {
                                // When the shift carries Kathimerines, the single weekday flags
                                // are skipped, so the combined value appears as one entry instead
                                // of five; Savvatokyriako does the same for Saturday and Sunday.
                                if (!(isWeekDay && hasKathimerines) && !(isWeekend && hasWeekend))
                                {
                                    if (!parts.ContainsKey(name))
                                    {
                                        parts.Add(name, zoneValue);
                                    }
                                    else
                                    {
                                        // Αν υπάρχει η ημέρα ενημερώνει την τιμή
                                        parts[name] += $", {zoneValue}";
                                    }
                                }
                            }
                            break;
                    }
                }
            }
        }

        return parts;
    }

    public static string GetAnalitikiPerigrafiOrariou(this OrarioDetailDto orario)
    {
        var parts = orario.GetVardiesOrariouDictionary();
        StringBuilder perigrafiOrariou = new();

        // One line per entry as "day text"; an empty dictionary gives an empty string.
        foreach (KeyValuePair<string, string> keyValue in parts)
        {
            perigrafiOrariou.AppendLine($"{keyValue.Key} {keyValue.Value}");
        }

        return perigrafiOrariou.ToString();
    }

    /// <summary>
    /// Επιστρέφει την ώρα έναρξης του ωραρίου αν είναι κοινή για όλες τις βάρδιες του ωραρίου.
    /// </summary>
    /// <param name="orario">Το ωράριο στο οποίο γίνεται ο έλεγχος.</param>
    /// <returns>Την κοινή ώρα έναρξης, ή null αν το ωράριο είναι ελεύθερο ή οι βάρδιες έχουν διαφορετικές ώρες έναρξης.</returns>
    public static TimeSpan? GetOraEnarxisOrariou(this OrarioDetailDto orario)
    {
        if (orario.IsEleftheroOrario())
        {
            return null;
        }        

        TimeSpan? firstOraEnarxis = orario.Vardies.FirstOrDefault(v => v.OraEnarxis.HasValue)?.OraEnarxis;

        // A shift without a start time differs from the first non-null one, so mixed timed and
        // untimed shifts return null, as do starts of 08:00 and 09:00.
        if (!orario.Vardies.All(v => v.OraEnarxis == firstOraEnarxis))
        {            
            return null;
        }

        return firstOraEnarxis;
    }

    public static TimeSpan? GetOraLixisOrariou(this OrarioDetailDto orario)
    {
        TimeSpan? oraEnarxis = orario.GetOraEnarxisOrariou();

        if(oraEnarxis == null)
        {
            return null;
        }

        var vardia = orario.Vardies.First();

        // The end is the common start plus the first shift's length, e.g. 08:00 and 480 minutes
        // give 16:00.
        return oraEnarxis.Value.Add(TimeSpan.FromMinutes(vardia.Lepta));
    }
}

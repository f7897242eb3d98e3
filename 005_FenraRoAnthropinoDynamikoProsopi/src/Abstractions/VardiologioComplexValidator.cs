/*
 * Checks a weekly shift roster held in a shared state service against a schedule's rules and the
 * employees' leave requests, and produces errors and warnings for each employee. The caller builds
 * it with the state service, sets the schedule and the week, and then calls GetErrors or
 * GetWarnings. Each call recomputes every check from the service's current dictionaries and shift
 * cells. Each check is a private method that returns its own list, and the public methods join
 * these lists in a fixed order. Checks report only employees found in the service's employee
 * subset dictionary, and a check returns an empty list when an input it tests is null.
 */
using FenraRo.AnthropinoDynamiko.OrganogrammaApp;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions;

public class VardiologioComplexValidator
{
    /// <summary>
    /// Days of the week being checked. Only the pending-leave warning reads this, and that warning
    /// is skipped while it is null.
    /// </summary>
    private Evdomada _evdomada { get; set; }
    /// <summary>
    /// Schedule rules: the multi-assignment flag, the daily hour cap and the weekly minutes. Every
    /// check except the pending-leave warning returns nothing while this is null.
    /// </summary>
    private OrarioDetailDto _orario { get; set; }

    /// <summary>
    /// Shared roster state. Its dictionaries are read through the service at each Get call, so
    /// changes to the roster show up in the next call.
    /// </summary>
    private VardiologioStateService _vardiologioStateService { get; set; }

    public VardiologioComplexValidator(VardiologioStateService vardiologioStateService)
    {
        _vardiologioStateService = vardiologioStateService;
    }

    /// <summary>
    /// Must be called before GetErrors or GetWarnings for the schedule-based checks to produce
    /// anything, and it can be replaced between calls.
    /// </summary>
    public void SetOrario(OrarioDetailDto orario)
    {
        _orario = orario;
    }

    public void SetEvdomada(Evdomada evdomada)
    {
        _evdomada = evdomada;
    }

    /// <summary>
    /// Results come in this order: more than one shift on a day, then daily hours above the cap,
    /// then shifts on leave days. One employee can appear several times, once for each failed check
    /// and day.
    /// </summary>
    public List<ErgazomenosMeImeraError> GetErrors()
    {
        var result = new List<ErgazomenosMeImeraError>();

        result.AddRange(_createErrorsForAssignedToMoreThanOneVardia());
        result.AddRange(_createErrorsForMoreHoursThanMaxAllowedPerDay());
        result.AddRange(_createErrorsForErgazomenousTopothetismenousSeVardiaPouExounAdeia());
        return result;
    }

    /// <summary>
    /// Weekly hour mismatches come first, then pending-leave days. The weekly warnings carry no
    /// date.
    /// </summary>
    public List<ErgazomenosMeImeraError> GetWarnings()
    {
        var result = new List<ErgazomenosMeImeraError>();
        result.AddRange(_createWarningForLessOrMoreHoursThanExpected());
        result.AddRange(_createWarningsForErgazomenousSeVardiaPouExounEkkremiAdeia());
        return result;
    }
    
    private List<ErgazomenosMeImeraError> _createErrorsForAssignedToMoreThanOneVardia()
    {
        var result = new List<ErgazomenosMeImeraError>();
        
        if (_orario == null || _vardiologioStateService.ErgazomenoiSubsetDictionary == null)
        {
            return result;
        }
        
        // A schedule that allows more than one shift per day turns this check off completely.
        if (_orario.EpitrepetaiParapanwApoMiaAnathesiVardiasImerisios)
        {
            return result;
        }

        // The outer key is a date, and the inner dictionary maps an employee id to that day's
        // shift count. For example, a count of 2 gives one error saying there are 2 shifts that
        // day, while a count of 1 gives none.
        foreach (var vardiesCountAnaImeraDictionary in _vardiologioStateService.VardiesCountAnaImeraDictionary)
        {
            var errors = vardiesCountAnaImeraDictionary.Value
                .Where(d => _vardiologioStateService.ErgazomenoiSubsetDictionary.TryGetValue(d.Key, out var ergazomenos)
                            && d.Value > 1)
                .Select(d => new ErgazomenosMeImeraError(d.Key, vardiesCountAnaImeraDictionary.Key)
                {
                    ErgazomenosDescription =
                        _vardiologioStateService.ErgazomenoiSubsetDictionary[d.Key].GetErgazomenosDescription(),
                    ErrorMessage = $"Έχει Ανάθεση σε {d.Value} βάρδιες την ίδια ημέρα({vardiesCountAnaImeraDictionary.Key.ToString("dd/MM/yyyy")})."
                })
                .ToList();
            result.AddRange(errors);
        }

        return result;
    }

    private List<ErgazomenosMeImeraError> _createErrorsForMoreHoursThanMaxAllowedPerDay()
    {
        var result = new List<ErgazomenosMeImeraError>();
        
        if (_orario == null || _vardiologioStateService.ErgazomenoiSubsetDictionary == null)
        {
            return result;
        }
        
        // With no daily cap set there is nothing to compare, so this check gives no errors.
        if (_orario.MaxOresErgasiasImerisios == null)
        {
            return result;
        }

        foreach (var oresAnaImera in _vardiologioStateService.ErgazomenoiOresAnaImeraDictionary)
        {
            foreach (var oresErgazomenou in oresAnaImera.Value)
            {
                if (_vardiologioStateService.ErgazomenoiSubsetDictionary.TryGetValue(oresErgazomenou.Key, out var ergazomenos))
                {
                    // The comparison is strictly greater: with a cap of 8, 9 hours on a day gives
                    // an error but exactly 8 does not.
                    if (oresErgazomenou.Value > _orario.MaxOresErgasiasImerisios.Value)
                    {
                        result.Add(new ErgazomenosMeImeraError(oresErgazomenou.Key, oresAnaImera.Key)
                        {
                            ErgazomenosDescription =
                                _vardiologioStateService.ErgazomenoiSubsetDictionary[oresErgazomenou.Key]
                                    .GetErgazomenosDescription(),
                            ErrorMessage = $"Έχει Ανάθεση σε {oresErgazomenou.Value} Ώρες στις ({oresAnaImera.Key.ToString("dd/MM/yyyy")}), ενώ οι μέγιστες Ωραρίου είναι {_orario.MaxOresErgasiasImerisios}."
                        });
                    }
                }
            }
        }

        return result;
    }

    private List<ErgazomenosMeImeraError> _createErrorsForErgazomenousTopothetismenousSeVardiaPouExounAdeia()
    {
        var result = new List<ErgazomenosMeImeraError>();
        
        if (_orario == null 
            || _vardiologioStateService.ErgazomenoiSubsetDictionary == null
            || _vardiologioStateService.KeliVardiasDtos == null)
        {
            return result;
        }
        // Each shift cell is checked on its own, so an employee placed in two cells on a leave day
        // gets two errors.
        foreach (var keliDto in _vardiologioStateService.KeliVardiasDtos)
        {
            if (keliDto.Ergazomenoi.Any())
            {
                foreach (var ergazomenos in keliDto.Ergazomenoi)
                {
                    ErgazomenosForVardiesDto yparxonFromDictionary;
                    // Leave requests come from the subset dictionary entry, while the description
                    // comes from the cell's own employee object.
                    if (_vardiologioStateService.ErgazomenoiSubsetDictionary
                        .TryGetValue(ergazomenos.Id, out yparxonFromDictionary))
                    {
                        // No status filter is passed, but the cell's start and end time of day
                        // are. Leave is therefore tested against the shift's hours on the cell's
                        // start date, and the error is dated with that start date.
                        if (yparxonFromDictionary.AitiseisAdeias != null 
                            && yparxonFromDictionary.AitiseisAdeias
                                .Any(a => a.EcheiAdeiaStis(keliDto.Apo.Date, null,
                                    keliDto.Apo.TimeOfDay, keliDto.Eos.TimeOfDay)))
                        {
                            result.Add(new ErgazomenosMeImeraError(ergazomenos.Id, keliDto.Apo.Date)
                            {
                                ErgazomenosDescription =
                                    ergazomenos.GetErgazomenosDescription(),
                                ErrorMessage = $"Έχει Εγκεκριμένη Άδεια στις {keliDto.Apo.Date.ToString("dd/MM/yyyy")}"
                            });
                        }
                    }
                }
            }
        }

        return result;
    }

    private List<ErgazomenosMeImeraError> _createWarningsForErgazomenousSeVardiaPouExounEkkremiAdeia()
    {
        var result = new List<ErgazomenosMeImeraError>();
        
        if (_evdomada == null
            || _vardiologioStateService.ErgazomenoiSubsetDictionary == null)
        {
            return result;
        }
        // Every day of the week is paired with every subset employee, with no time range given.
        // This gives one warning per employee for each day that has a pending request.
        foreach (var imera in _evdomada)
        {
            foreach (var (ergazomenosId, ergazomenosValue) in _vardiologioStateService.ErgazomenoiSubsetDictionary)
            {
                if (ergazomenosValue.AitiseisAdeias != null 
                    && ergazomenosValue.AitiseisAdeias
                        .Any(a => a.EcheiAdeiaStis(imera.Date, 
                            new[] { KatastasiAitisis.Ekkremis }, null, null)))
                {
                    result.Add(new ErgazomenosMeImeraError(ergazomenosId,
                        imera.Date)
                    {
                        ErgazomenosDescription =
                            ergazomenosValue.GetErgazomenosDescription(),
                        ErrorMessage = $"Έχει αιτηθεί Άδεια (Εκκρεμής) στις {imera.ToString("dd/MM/yyyy")}"
                    });
                }
            }
        }

        return result;
    }

    private List<ErgazomenosMeImeraError> _createWarningForLessOrMoreHoursThanExpected()
    {
        var result = new List<ErgazomenosMeImeraError>();
        
        if (_orario == null || _vardiologioStateService.ErgazomenoiSubsetDictionary == null)
        {
            return result;
        }
        
        // Minutes are turned into hours using decimal division, so 2430 minutes gives 40.5, not
        // 40. A value of 0 gives 0 expected hours, so anyone with hours above 0 gets the "more
        // than expected" warning.
        decimal orologioOresPerWeek = (decimal)_orario.LeptaEvdomadiaios / 60;
        // Keys are employee ids and values are their total hours for the week. For example, with
        // 40 expected hours, a total of 38.5 gives the fewer-hours warning, 41 gives the
        // more-hours warning, and exactly 40 gives neither.
        foreach (var ergazomeno_orora in _vardiologioStateService.ErgazomenoiOresEvdomadasDictionary)
        {
            if (orologioOresPerWeek > ergazomeno_orora.Value && _vardiologioStateService.ErgazomenoiSubsetDictionary
                    .TryGetValue(ergazomeno_orora.Key, out var ergazomenosFound))
            {
                // This is built without a date, because the comparison covers the whole week.
                result.Add(new ErgazomenosMeImeraError(ergazomenosFound.Id)
                {
                    ErgazomenosDescription = ergazomenosFound.GetErgazomenosDescription(),
                    ErrorMessage = $"Οι Ώρες Εβδομάδας ({ergazomeno_orora.Value}) είναι λιγότερες από τις αναμενόμενες ({orologioOresPerWeek})"
                });
            }

            if (orologioOresPerWeek < ergazomeno_orora.Value && _vardiologioStateService.ErgazomenoiSubsetDictionary
                    .TryGetValue(ergazomeno_orora.Key, out var ergazomenosFound2))
            {
                result.Add(new ErgazomenosMeImeraError(ergazomenosFound2.Id)
                {
                    ErgazomenosDescription = ergazomenosFound2.GetErgazomenosDescription(),
                    ErrorMessage = $"Οι Ώρες Εβδομάδας ({ergazomeno_orora.Value}) είναι περισσότερες από τις αναμενόμενες ({orologioOresPerWeek})"
                });
            }
        }

        return result;
    }
}

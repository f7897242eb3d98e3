/*
 * Extension methods that decide whether the current user may take each action on a leave request
 * (reject, approve, cancel, delete, undo a cancellation, revoke, edit, comment) and whether a
 * period's start date is within the allowed days before or after today. Most checks first restrict
 * by the request's KatastasiAitisis, then let users passing IsAdminOrYpeythynosAdeion through, and
 * otherwise look at the request's approval lines. The approver checks chain together:
 * IsViewerUserEgkritis collects the pending lines the user matches by position or unit.
 * CanEgkrisiEgkritheiVaseiTroponLeitourgias builds on it and asks
 * AnamenetaiEgkrisiApoProigoumenousEgkrites whether earlier lines in the configured order still
 * block the user. The class holds no state.
 */
using FenraRo.AnthropinoDynamiko.Abstractions;
using FenraRo.AnthropinoDynamiko.Interfaces;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

public static class AitisiAdeiasPermisions
{
    #region Αίτηση Αδείας
    /// <summary>
    /// Rejection is possible from Ekkremis or from Egkekrimeni, so an approved request can still be
    /// turned down. Admin or leave-office users pass before the protocol or decision number check,
    /// so they can reject even after a decision has been recorded, while approvers cannot.
    /// </summary>
    public static bool IsAllowedAporipsi(this AitisiAdeiasDto aitisi, IAppUserDto appUserDto, AdeiesOptions adeiesOptions)
    {
        if (aitisi is null)
        {
            return false;
        }
        if (aitisi.KatastasiAitisis != KatastasiAitisis.Ekkremis && aitisi.KatastasiAitisis != KatastasiAitisis.Egkekrimeni)
        {
            return false;
        }
        if (appUserDto.IsAdminOrYpeythynosAdeion())
        {
            return true;
        }

        //Αν Εχει Α.Π. ή Αριθμό Απόφασης
        if (!string.IsNullOrWhiteSpace(aitisi.ProtokolloApofasisArithmos) || !string.IsNullOrWhiteSpace(aitisi.ApofasiArithmos))
        {
            return false;
        }

        // The approver must hold a matching line and must not be blocked by earlier lines in the
        // approval order.
        if (aitisi.CanEgkrisiEgkritheiVaseiTroponLeitourgias(appUserDto, adeiesOptions))
        {
            if (aitisi.EchoGrammiPouMeAforaNaKanoEnergia(appUserDto, KatastasiEgrisisAitisis.SeAnamoni, KatastasiEgrisisAitisis.Egkrisi)
            || aitisi.KatastasiAitisis == KatastasiAitisis.Egkekrimeni)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Mirrors IsAllowedAporipsi with Aporriptea in place of Egkekrimeni, so a rejected request can
    /// be approved again. Unlike rejection, it has no check on protocol or decision numbers.
    /// </summary>
    public static bool IsAllowedEgkrisi(this AitisiAdeiasDto aitisi, IAppUserDto appUserDto, AdeiesOptions adeiesOptions)
    {
        if (aitisi is null)
        {
            return false;
        }
        if (aitisi.KatastasiAitisis != KatastasiAitisis.Ekkremis && aitisi.KatastasiAitisis != KatastasiAitisis.Aporriptea)
        {
            return false;
        }
        if (appUserDto.IsAdminOrYpeythynosAdeion())
        {
            return true;
        }
        if (aitisi.CanEgkrisiEgkritheiVaseiTroponLeitourgias(appUserDto, adeiesOptions))
        {
            if (aitisi.EchoGrammiPouMeAforaNaKanoEnergia(appUserDto, KatastasiEgrisisAitisis.SeAnamoni, KatastasiEgrisisAitisis.Aporripsi)
            || aitisi.KatastasiAitisis == KatastasiAitisis.Aporriptea)
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Cancellation is possible only while the request is Ekkremis. The employee, or anyone when
    /// isSubmitForOthersEnabled is true, may cancel only on the local calendar day of submission. A
    /// request submitted yesterday evening can no longer be cancelled by its owner today. From then
    /// on only admin or leave-office users may cancel.
    /// </summary>
    public static bool IsAllowedAkirosi(this AitisiAdeiasDto aitisi, IAppUserDto appUserDto, AdeiesOptions adeiesOptions, bool isSubmitForOthersEnabled = false)
    {
        if (aitisi is not null && aitisi.KatastasiAitisis == KatastasiAitisis.Ekkremis)
        {
            // A null ImerominiaYpovolis fails this test, which leaves only the admin path.
            if ((aitisi.ErgazomenosId == appUserDto.ErgazomenosId || isSubmitForOthersEnabled) &&
                (aitisi.ImerominiaYpovolis.HasValue && DateTime.Now.Date == aitisi.ImerominiaYpovolis.Value.Date))
            {
                return true;
            }
            return appUserDto.IsAdminOrYpeythynosAdeion();
        }
        return false;
    }

    /// <summary>
    /// Id above zero means the request has been saved. A null request compares as null &gt; 0,
    /// which is false. A request that already has a protocol number for its submission is never
    /// deletable here, not even by admins.
    /// </summary>
    public static bool IsAllowedDelete(this AitisiAdeiasDto aitisi, IAppUserDto appUserDto)
    {
        if (aitisi?.Id > 0)
        {
            if (string.IsNullOrWhiteSpace(aitisi?.ProtokolloAitisisArithmos))
            {
                // Requests in the Nea or Ektelesmeni states are deletable by anyone once saved
                // without a protocol number.
                if (aitisi.KatastasiAitisis == KatastasiAitisis.Nea || aitisi.KatastasiAitisis == KatastasiAitisis.Ektelesmeni ||
                    aitisi.CreatorUserId == appUserDto.Id ||
                    aitisi.ErgazomenosId == appUserDto.ErgazomenosId || appUserDto.IsSubmitAitiseisForOthersEnabled())
                {
                    return true;
                }
                return appUserDto.IsAdminOrYpeythynosAdeion();
            }
        }
        return false;
    }

    /// <summary>
    /// Undoing a cancellation applies only to Akiri requests. It is open to the request's employee,
    /// to any caller passing isSubmitForOthersEnabled, and to admin or leave-office users.
    /// </summary>
    public static bool IsAllowedAnairesiAkirosis(this AitisiAdeiasDto aitisi, IAppUserDto appUserDto, AdeiesOptions adeiesOptions, bool isSubmitForOthersEnabled = false)
    { 
        if (aitisi is not null && aitisi?.KatastasiAitisis == KatastasiAitisis.Akiri)
        {
            return aitisi?.ErgazomenosId == appUserDto.ErgazomenosId || isSubmitForOthersEnabled || appUserDto.IsAdminOrYpeythynosAdeion();
        }
        return false;

    }

    /// <summary>
    /// Only approved requests can be revoked. Besides admins, the user must head at least one unit,
    /// but the code does not check that this unit is related to the request.
    /// </summary>
    public static bool IsAllowedAnaklisi(this AitisiAdeiasDto aitisi, IAppUserDto appUserDto)
    {
        return aitisi is not null &&
            (aitisi?.KatastasiAitisis == KatastasiAitisis.Egkekrimeni
            && (appUserDto.IsAdminOrYpeythynosAdeion() || appUserDto.MonadesIsProistamenosIds.Any()));
    }

    #endregion

    #region Εγκρίσεις Αίτησης

    /// <summary>
    /// Returns the pending (SeAnamoni) lines that the user matches by position or by unit. If there
    /// are none, admin or leave-office users still count as approvers, but with a null list. A
    /// request with no approval list yields false even for admins, because that check runs first.
    /// </summary>
    public static (bool, List<AitisiAdeiasEgkrisiDto>?) IsViewerUserEgkritis(this AitisiAdeiasDto aitisi, IAppUserDto appUserDto)
    {
        if (aitisi?.EgkriseisAitisisAdeias == null)
        {
            return (false, null);
        }
        var egkriseisSeAnamoni = aitisi?.EgkriseisAitisisAdeias?.Where(e => e.KatastasiEgrisisAitisis == KatastasiEgrisisAitisis.SeAnamoni
        && (e.IsUserKatallilosGiaGrammmiEgkrisisApoErgazomeno(appUserDto) || e.IsUserKatallilosGiaGrammmiEgkrisisApoMonada(appUserDto))).ToList();

        if(egkriseisSeAnamoni != null && egkriseisSeAnamoni.Any())
        {
            return (true, egkriseisSeAnamoni);
        }

        if (appUserDto.IsAdminOrYpeythynosAdeion())
        {
            return (true, null);
        }

        return (false, null);
    }

    /// <summary>
    /// A line without a ThesiEgkrisisId never matches by position.
    /// </summary>
    public static bool IsUserKatallilosGiaGrammmiEgkrisisApoErgazomeno(this AitisiAdeiasEgkrisiDto egkrisi, IAppUserDto appUserDto)
    {
        var theseis = appUserDto.TheseisTopothetimenosIds;
        if (egkrisi.ThesiEgkrisisId.HasValue)
        {
            return theseis.Contains(egkrisi.ThesiEgkrisisId.Value);
        }
        return false;
    }

    public static bool IsUserKatallilosGiaGrammmiEgkrisisApoMonada(this AitisiAdeiasEgkrisiDto egkrisi, IAppUserDto appUserDto)
    {
        if (egkrisi.MonadaPouEgkrineiId.HasValue)
        {
            return appUserDto.MonadesTopothetimenosIds.Contains(egkrisi.MonadaPouEgkrineiId.Value);
        }
        return false;
    }

    /// <summary>
    /// Uses the same position-or-unit match as the two helpers above, but for any of the states
    /// given in poiaEnergeia. Passing no states makes Contains always false, so the result is
    /// false.
    /// </summary>
    public static bool EchoGrammiPouMeAforaNaKanoEnergia(this AitisiAdeiasDto aitisi, IAppUserDto appUserDto, params KatastasiEgrisisAitisis[] poiaEnergeia)
    {
        if (aitisi?.EgkriseisAitisisAdeias is null)
        {
            return false;
        }
        return aitisi.EgkriseisAitisisAdeias?.Any(e => poiaEnergeia.Contains(e.KatastasiEgrisisAitisis)
        && ((e.ThesiEgkrisisId is not null && appUserDto.TheseisTopothetimenosIds.Contains(e.ThesiEgkrisisId.Value))
            || (e.MonadaPouEgkrineiId is not null && appUserDto.MonadesTopothetimenosIds.Contains(e.MonadaPouEgkrineiId.Value))))
        ?? false;
    }


    /// <summary>
    /// Έλεγχος αν πρέπει να μπορεί να εκδόσει έγκριση ή να απορρίψει την αίτηση αδείας 
    /// ανάλογα με τον τρόπο λειτουργίας, σε συνδυασμό με το που βρίσκεται το όνομα του στους εγκριτές
    /// </summary>
    public static bool CanEgkrisiEgkritheiVaseiTroponLeitourgias(this AitisiAdeiasDto aitisi, IAppUserDto appUserDto, AdeiesOptions adeiesOptions)
    {
        if (aitisi?.EgkriseisAitisisAdeias == null)
        {
            return false;
        }

        // If the user counts as an approver only through the admin path, the list is null, and
        // AnamenetaiEgkrisiApoProigoumenousEgkrites then returns false, so the user is allowed.
        var (isViewerUserEgkritis, egriseisSeAnamoniPouMeAforoun) = aitisi.IsViewerUserEgkritis(appUserDto);
        if (!isViewerUserEgkritis)
        {
            return false;
        }

        if (aitisi.AnamenetaiEgkrisiApoProigoumenousEgkrites(appUserDto, adeiesOptions))
        {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Αν αναμένεται εγκριση από προηγούμενο εγκριτή
    /// </summary>
    public static bool AnamenetaiEgkrisiApoProigoumenousEgkrites(this AitisiAdeiasDto aitisi, IAppUserDto appUserDto, AdeiesOptions adeiesOptions)
    {
        var (isViewerUserEgkritis, egriseisSeAnamoniPouMeAforoun) = aitisi.IsViewerUserEgkritis(appUserDto);

        if (egriseisSeAnamoniPouMeAforoun == null || !egriseisSeAnamoniPouMeAforoun.Any())
        {
            return false;
        }

        // Approval order is enforced only in the
        // DimiourgiaOnYpovoliNotificationsAndEgkriseisMeSeiraProteraiotitas mode. In every other
        // mode, any matching pending line is enough.
        if (adeiesOptions.TroposLeitourgiasSistimatosEgkriseonAdeion != TroposLeitourgiasSistimatosEgkriseonAdeion.DimiourgiaOnYpovoliNotificationsAndEgkriseisMeSeiraProteraiotitas)
        {
            return false;
        }

        // Επιστρέφει αν υπαρχει εγκριση γραμμής με μικρότερη προτερραιότητα 
        // στην τρέχουσα ενέργεια σε κανένα από τα αντίστοιχα στοιχεία της άλλης λίστας - συνήθως οι εγκρίσεις που ανήκουν στο ίδιο άτομο
        // και όλες είναι "Εγκριση"
        return !aitisi.EgkriseisAitisisAdeias
            .Where(s => egriseisSeAnamoniPouMeAforoun.All(e => e.Id != s.Id))
            .Where(s => egriseisSeAnamoniPouMeAforoun.Any(e => s.SeiraEgkrisis < e.SeiraEgkrisis))
            .All(e => e.KatastasiEgrisisAitisis == KatastasiEgrisisAitisis.Egkrisi);
    }
    #endregion

    #region Αίτηση Αδείας Διάστημα

    /// <summary>
    /// Ελέγχει πόσες ημέρες πρέπει να υποβληθεί πριν την σημερινή το διάστημα.
    /// </summary>
    public static (bool, string) EidosAdeiasEpitrepetaiImerominiaPrinTiSimerini(this AitisiAdeiasDiastimaDto diastima, AdeiesOptions adeiesOptions, IAppUserDto appUserDto)
    {
        // Positive when the period starts in the past. Starting three days ago gives 3, and then
        // an allowed value of 2 rejects it because 2 < 3. Only the start date Apo is checked.
        var diaforaImerominionSimerinisKaiYpovolisis = (DateTime.Now.Date - diastima.Apo.Date).Days;

        if (diaforaImerominionSimerinisKaiYpovolisis > 0 && !appUserDto.IsAdminOrYpeythynosAdeion())
        {
            // A per-type limit, when present, takes precedence over the global
            // CanErgazomenoiYpovallounAdeiesSePerasmenesImerominies option.
            if (diastima.EidosAdeiasImeresEpitrepomenisYpovolisPrin.HasValue)
            {
                if (diastima.EidosAdeiasImeresEpitrepomenisYpovolisPrin.Value < diaforaImerominionSimerinisKaiYpovolisis)
                {
                    return (false, $"To διάστημα {((IDiastimaAdeias)diastima).GetDescription(diastima.EidosAdeiasPerigrafi)} δε μπορεί να υποβληθεί, λόγω μη επιτρεπόμενης παρελθοντικής Ημ/νίας.");
                }
            }
            else if (!adeiesOptions.CanErgazomenoiYpovallounAdeiesSePerasmenesImerominies)
            {
                return (false, "Δεν επιτρέπεται η Υποβολή σε περασμένες ημερομηνίες");
            }
        }

        return (true, "");
    }


    /// <summary>
    /// Ελέγχει πόσες ημέρες πρέπει να υποβληθεί μετά την σημερινή το διάστημα.
    /// </summary>
    public static (bool, string) EidosAdeiasEpitrepetaiImerominiaMetaTiSimerini(this AitisiAdeiasDiastimaDto diastima, IAppUserDto appUserDto)
    {
        if (!appUserDto.IsAdminOrYpeythynosAdeion())
        {
            // Positive when the period starts in the future. Starting 20 days ahead against a
            // limit of 14 fails, and the message shows today plus 14 days. With a null limit, the
            // lifted comparison is false and the period passes.
            var diaforaImerominionSimerinisKaiYpovolisis = (diastima.Apo.Date - DateTime.Now.Date).Days;

            if (diaforaImerominionSimerinisKaiYpovolisis > 0
                && diastima.EidosAdeiasImeresEpitrepomenisYpovolisMeta < diaforaImerominionSimerinisKaiYpovolisis
                && diastima.EidosAdeiasImeresEpitrepomenisYpovolisMeta.HasValue)
            {
                var msgImerominiaLimit = DateTime.Now.Date.AddDays(diastima.EidosAdeiasImeresEpitrepomenisYpovolisMeta.Value);
                return (false, $"To διάστημα {((IDiastimaAdeias)diastima).GetDescription(diastima.EidosAdeiasPerigrafi)} δε μπορεί να υποβληθεί. Μπορείτε να υποβάλετε αιτήσεις μέχρι τις {msgImerominiaLimit:dd/MM/yyyy} ({diastima.EidosAdeiasImeresEpitrepomenisYpovolisMeta} ημέρες μετά τη σημερινή)");
            }
        }

        return (true, "");
    }
    #endregion

    #region Edit Aitisi

    /// <summary>
    /// Only Nea, Ekkremis, Egkekrimeni and Aporriptea can ever be edited. Ekkremis needs admin or
    /// leave-office rights, and the last two also need
    /// CanAdminsOrGrafeioProsopikouEditEgkekrimenesAdeies. Akiri and every other state stay
    /// read-only.
    /// </summary>
    public static bool CheckEditAitisiEnabledForBasicCases(this AitisiAdeiasDto aitisi, IAppUserDto appUserDto, AdeiesOptions adeiesOptions)
    {
        if (aitisi is null)
        {
            return false;
        }

        // Requests in the Nea state are editable by anyone who reaches this check.
        if (aitisi.KatastasiAitisis == KatastasiAitisis.Nea)
        {
            return true;
        }
        if (aitisi.KatastasiAitisis == KatastasiAitisis.Ekkremis && appUserDto.IsAdminOrYpeythynosAdeion())
        {
            return true;
        }
        if (aitisi.KatastasiAitisis == KatastasiAitisis.Egkekrimeni || aitisi.KatastasiAitisis == KatastasiAitisis.Aporriptea)
        {
            if (appUserDto.IsAdminOrYpeythynosAdeion() && adeiesOptions.CanAdminsOrGrafeioProsopikouEditEgkekrimenesAdeies)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Anyone who may edit may also comment. Otherwise the user must be an approver, and admins,
    /// who are approvers through the fallback, additionally need the edit-approved option. A null
    /// request fails both checks.
    /// </summary>
    public static bool CheckSxoliaAitisisEnabled(this AitisiAdeiasDto aitisi, IAppUserDto appUserDto, AdeiesOptions adeiesOptions)
    {
        if (CheckEditAitisiEnabledForBasicCases(aitisi, appUserDto, adeiesOptions))
        {
            return true;
        }

        return aitisi.IsViewerUserEgkritis(appUserDto).Item1
            && (!appUserDto.IsAdminOrYpeythynosAdeion()
            || adeiesOptions.CanAdminsOrGrafeioProsopikouEditEgkekrimenesAdeies);
    }
    #endregion
}

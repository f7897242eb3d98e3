using System;
using System.Collections.Generic;
using System.Linq;

using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    /// <summary>
    /// Date, revocation and net-period helpers for leave requests and their periods.
    /// </summary>
    public static class AitisiAdeiasExtensions
    {
        /// <summary>
        /// Επιστρέφει το απόλυτο minimum της ημερομηνίας έναρξης από όλα τα διαστήματα αδειών της Αίτησης
        /// </summary>
        public static DateTime GetApoDate(this AitisiAdeiasDto aitisiAdeias)
        {
            // There is no empty guard. Min on an empty list throws InvalidOperationException, and
            // revocation periods are included in the minimum.
            return aitisiAdeias.DiastimataAdeias.Min(x => x.GetApo());
        }

        /// <summary>
        /// Επιστρέφει το απόλυτο maximum της ημερομηνίας λήξης από όλα τα διαστήματα αδειών της Αίτησης
        /// </summary>
        public static DateTime GetEosDate(this AitisiAdeiasDto aitisiAdeias)
        {
            // Same as GetApoDate, and revocation periods are included in the maximum.
            return aitisiAdeias.DiastimataAdeias.Max(x => x.GetEos());
        }

        /// <summary>
        /// Επιτρέφει TRUE εάν τα διαστήματα αδειών που αφορούν σε ανάκληση 
        /// επαρκούν για να ανακαλέσουν πλήρως την Αίτηση
        /// </summary>
        public static bool IsAitisiAdeiasPlirosAnaklitea(this AitisiAdeiasDto aitisi)
        {
            // Same rule as AdeiaExtensions.IsAitisiAdeiaPlirosAnaklitea. A request holding only
            // revocations is fully revoked.
            if (aitisi?.DiastimataAdeias is null || aitisi.DiastimataAdeias.Count == 0) { return false; }
            var diastimataAnaklisi = aitisi.DiastimataAdeias.Where(d => d.Anaklisi);
            var diastimataAdeias = aitisi.DiastimataAdeias.Where(d => !d.Anaklisi).ToList();
            foreach (var diastima in diastimataAdeias)
            {
                var existeiAntistoixoDiastima = diastimataAnaklisi.Any(d => d.IsAnaklisiOloklirouTouDiastimatos(diastima));
                if (!existeiAntistoixoDiastima) { return false; }
            }
            return true;
        }


        /// <summary>
        /// Εξετάζει εάν μια δεδομένη αίτηση διαθέτει άδεια στην συγκεκριμένη ημερομηνία
        /// </summary>
        /// <param name="aitisi">Η αίτηση προς έλεγχο. Προφανώς απαιτείται να φορτωθεί πλήρως με όλα τα dependencies της κατάλληλα</param>
        /// <param name="imerominia">Η ημερομηνία που γίνεται ο έλεγχος</param>
        /// <param name="katastaseisToCheck">Ελέγχει εάν η κατάσταση της αίτησης είναι στην λίστα</param>
        /// <param name="checkOligooriApo">Ώρα έναρξης για τον έλεγχο των ολιγόωρων διαστημάτων</param>
        /// <param name="checkOligooriEos">Ώρα λήξης για τον έλεγχο των ολιγόωρων διαστημάτων</param>
        public static bool EcheiAdeiaStis<D, E>(this IAitisiAdeias<D, E> aitisi, DateTime imerominia,
            KatastasiAitisis[] katastaseisToCheck = null,
            TimeSpan? checkOligooriApo = null, TimeSpan? checkOligooriEos = null)
            where D: IDiastimaAdeias
            where E : IAitisiAdeiasEgkrisi
        {
            if (aitisi?.DiastimataAdeias is null || aitisi.DiastimataAdeias.Count == 0)
                return false;

            // With no statuses given, only approved requests count.
            if (katastaseisToCheck is null)
                katastaseisToCheck = new[] { KatastasiAitisis.Egkekrimeni };

            if (!katastaseisToCheck.Contains(aitisi.KatastasiAitisis))
                return false;

            var diastimataAnaklisi = aitisi.DiastimataAdeias.Where(d => d.Anaklisi);
            var diastimataXoris = aitisi.DiastimataAdeias.Where(d => !d.Anaklisi).ToList();

            var epistrafi = false;

            // The loop stops at the first period that covers the date and is not fully revoked,
            // and then returns true. A covered but revoked period, or a non-covering one, leaves
            // the search running.
            foreach (var diastimaXoris in diastimataXoris)
            {
                if (!diastimaXoris.IsxyeiToDiastimaStis(imerominia, checkOligooriApo, checkOligooriEos))
                {
                    epistrafi = false;
                    continue;
                }
                else
                {
                    epistrafi = true;
                    // Only a revocation of the whole period cancels it. A partial revocation still
                    // counts as leave on that date.
                    if (diastimataAnaklisi.Any(d => d.IsAnaklisiOloklirouTouDiastimatos(diastimaXoris)))
                    {
                        epistrafi = false;
                        continue;
                    }
                    else
                        return epistrafi;
                }
            }
            // This is reached only when no covering, unrevoked period was found, so the result
            // here is false.
            return epistrafi;
        }

        /// <summary>
        /// Επιστρέφει τα καθαρά λεπτά των ολιγόωρων διαστημάτων άδειας της αίτησης που ισχύουν την δεδομένη ημέρα,
        /// δηλαδή την διάρκεια των διαστημάτων άδειας μείον την διάρκεια των διαστημάτων ανάκλησης.
        /// </summary>
        /// <param name="aitisi">Η αίτηση άδειας</param>
        /// <param name="imerominia">Η ημερομηνία την οποία και εξετάζουμε</param>
        public static int GetKatharaLeptaOligooronAdeionAitisiGiaImera(IAitisiAdeias<AitisiAdeiasDiastimaDto, AitisiAdeiasEgkrisiDto> aitisi, DateTime imerominia)
        {
            if (aitisi?.DiastimataAdeias is null || aitisi.DiastimataAdeias.Count == 0) { return 0; }

            // Only short-leave periods valid on the date are counted. This query and the two below
            // are deferred and re-evaluated on each Sum.
            var diastimata = aitisi.DiastimataAdeias.Where(d => d.IsxyeiToDiastimaStis(imerominia) && d.Oligoori);

            var diastimataAnaklisis = diastimata.Where(d => d.Anaklisi);
            var pososTisSyntikosAnaklisis = diastimataAnaklisis.Sum(x => x.Diarkeia);

            var diastimataXoris = diastimata.Where(d => !d.Anaklisi);
            var pososTisSyntikosDiastimatos = diastimataXoris.Sum(x => x.Diarkeia);

            // This can be negative when revocations exceed the leave. For example, 120 minutes of
            // leave and 150 revoked returns -30.
            return pososTisSyntikosDiastimatos - pososTisSyntikosAnaklisis;
        }


        /// <summary>
        /// Επιστρέφει ένα κατάλογο με καθαρά (χωρίς τα διαστήματα ανάκλησης) διαστήματα άδειας ανά είδος άδειας
        /// </summary>
        public static List<TDiastimaDto> DiaspasiAitisisSeKatharaYpodiastimata<TDiastimaDto, E>(this IAitisiAdeias<TDiastimaDto, E> aitisi,
            Func<TDiastimaDto, bool> diastimaPredicate = null)
            where TDiastimaDto : IDiastimaAdeias
            where E: IAitisiAdeiasEgkrisi
        {
            // The returned periods are new copies, except where a revocation removes one. The
            // request's own periods are never changed.
            var epistrofiCollection = new List<TDiastimaDto>();
            if (aitisi?.DiastimataAdeias is null || aitisi.DiastimataAdeias.Count == 0) { return epistrofiCollection; }

            IEnumerable<TDiastimaDto> collection = diastimaPredicate is null ?
                aitisi.DiastimataAdeias :
                aitisi.DiastimataAdeias.Where(diastimaPredicate);


            // Each leave kind is netted on its own. Within a kind, periods are ordered by start,
            // with leave before revocation when starts are equal.
            var diastimataAdeiasDictionary = collection
                .GroupBy(x => x.EidosAdeiasId)
                .ToDictionary(x => x.Key, g => g.OrderBy(d => d.Apo).ThenBy(d => d.Anaklisi).ToList());
            foreach (var item in diastimataAdeiasDictionary)
            {
                epistrofiCollection.AddRange(GetKatharaYpodiastimataDiastimaton(item.Value));
            }
            return epistrofiCollection;
        }


        /// <summary>
        /// Επιστρέφει ένα κατάλογο με καθαρά (χωρίς τα διαστήματα ανάκλησης) διαστήματα άδειας
        /// όμως μόνο για ένα αποκλειστικό είδος άδειας!
        /// </summary>
        public static List<TDiastimaDto> GetKatharaYpodiastimataDiastimaton<TDiastimaDto>(List<TDiastimaDto> diastimata)
            where TDiastimaDto : IDiastimaAdeias
        {
            var epistrofiCollection = new List<TDiastimaDto>();

            // OrderBy is stable and false sorts first, so all leave periods are copied in start
            // order before any revocation is applied.
            foreach (var diastima in diastimata.OrderBy(d => d.Anaklisi))
            {
                if (!diastima.Anaklisi)
                {
                    // TDiastimaDto must have a public constructor taking one instance of itself,
                    // or Activator throws MissingMethodException.
                    var diastimaActual = (TDiastimaDto)Activator.CreateInstance(typeof(TDiastimaDto), diastima);
                    epistrofiCollection.Add(diastimaActual);
                    continue;
                }
                else
                {
                    // A revocation covering a whole period removes that period entirely.
                    var antistoixoDiastimaPouAnaklithike = epistrofiCollection.FirstOrDefault(d => diastima.IsAnaklisiOloklirouTouDiastimatos(d));
                    if (antistoixoDiastimaPouAnaklithike != null)
                    {
                        epistrofiCollection.Remove(antistoixoDiastimaPouAnaklithike);
                        continue;
                    }

                    // Otherwise a partial revocation is matched to the period it falls in, and
                    // that period is replaced by the remaining parts.
                    var leitoyrgikoDiastimaPouAnaklithike = epistrofiCollection.FirstOrDefault(d => d.IsAntistoixoDiastimaAnaklithentos(diastima));
                    if (leitoyrgikoDiastimaPouAnaklithike != null)
                    {
                        // When the revocation starts together with the period, one part remains
                        // after the revocation ends.
                        if (leitoyrgikoDiastimaPouAnaklithike.Apo == diastima.Apo)
                        {
                            var actualDiastimaAnaklisis = (TDiastimaDto)Activator.CreateInstance(typeof(TDiastimaDto), leitoyrgikoDiastimaPouAnaklithike);
                            // For short leave the remainder starts one minute after the revocation
                            // ends; for other leave it starts one day after.
                            actualDiastimaAnaklisis.Apo = (actualDiastimaAnaklisis.Oligoori ? diastima.GetEos().AddMinutes(1) : diastima.GetEos().AddDays(1));
                            // The remaining length is the period minus the revocation. For
                            // example, 5 days minus 2 revoked leaves 3, stored as short.
                            actualDiastimaAnaklisis.Diarkeia = (short)(leitoyrgikoDiastimaPouAnaklithike.Diarkeia - diastima.Diarkeia - 1);
                            actualDiastimaAnaklisis.KatharesImeres = leitoyrgikoDiastimaPouAnaklithike.KatharesImeres - diastima.KatharesImeres;

                            epistrofiCollection.Add(actualDiastimaAnaklisis);
                        }
                        else
                        {
                            // A tail part remains only when the revocation ends before the period
                            // ends.
                            var toTelosToDiastimaPouAnaklithikeLeitoyrgike = (diastima.GetEos() < leitoyrgikoDiastimaPouAnaklithike.GetEos());

                            var actualDiastimaAnaklisisArxi = (TDiastimaDto)Activator.CreateInstance(typeof(TDiastimaDto), leitoyrgikoDiastimaPouAnaklithike);
                            // The end is moved only on AitisiAdeiasDiastimaDto. Other types keep
                            // the copied end.
                            if (actualDiastimaAnaklisisArxi is AitisiAdeiasDiastimaDto aDiastima)
                            {
                                // The head part ends just before the revocation's start.
                                aDiastima.Eos = actualDiastimaAnaklisisArxi.Oligoori ?
                                    diastima.GetApo().AddMinutes(-1) :
                                    diastima.GetApo().AddDays(-1);
                            }
                            // The head runs up to just before the revocation's start. Head and
                            // tail each take the full leftover KatharesImeres, not a split of it.
                            actualDiastimaAnaklisisArxi.Diarkeia = (short)((actualDiastimaAnaklisisArxi.Oligoori ?
                                (diastima.GetApo() - actualDiastimaAnaklisisArxi.GetApo()).TotalMinutes :
                                (diastima.GetApo() - actualDiastimaAnaklisisArxi.GetApo()).TotalDays) - 1);
                            actualDiastimaAnaklisisArxi.KatharesImeres = leitoyrgikoDiastimaPouAnaklithike.KatharesImeres - diastima.KatharesImeres;

                            epistrofiCollection.Add(actualDiastimaAnaklisisArxi);

                            if (toTelosToDiastimaPouAnaklithikeLeitoyrgike)
                            {
                                var actualDiastimaAnaklisisTelos = (TDiastimaDto)Activator.CreateInstance(typeof(TDiastimaDto), leitoyrgikoDiastimaPouAnaklithike);
                                actualDiastimaAnaklisisTelos.Apo = actualDiastimaAnaklisisArxi.Oligoori ?
                                    diastima.GetEos().AddMinutes(1) :
                                    diastima.GetEos().AddDays(1);
                                actualDiastimaAnaklisisTelos.Diarkeia = (short)(leitoyrgikoDiastimaPouAnaklithike.Diarkeia - diastima.Diarkeia - actualDiastimaAnaklisisArxi.Diarkeia - 2);
                                actualDiastimaAnaklisisTelos.KatharesImeres = leitoyrgikoDiastimaPouAnaklithike.KatharesImeres - diastima.KatharesImeres;

                                epistrofiCollection.Add(actualDiastimaAnaklisisTelos);
                            }
                        }
                        // The original period is removed after its replacements are added, so a
                        // later revocation can match only the new parts.
                        epistrofiCollection.Remove(leitoyrgikoDiastimaPouAnaklithike);
                    }
                }
            }
            return epistrofiCollection;
        }


        /// <summary>
        /// True only for a default setting whose approval goes to one of the three direct-superior
        /// modes.
        /// </summary>
        public static bool IsEidiAdeiasRythmisisInEksairesiMode(this IAitisiAdeiasEgkrisiRithmisi rithmisi)
        {
            return (rithmisi.TroposEgkriseonAitiseonAdeion == TroposEgkriseonAitiseonAdeion.AmesosProistamenos ||
                rithmisi.TroposEgkriseonAitiseonAdeion == TroposEgkriseonAitiseonAdeion.AmesosDiefthyntis ||
                rithmisi.TroposEgkriseonAitiseonAdeion == TroposEgkriseonAitiseonAdeion.AmesosGenikosDiefthyntis)
                && rithmisi.EinaiProkathorismeno;
        }
    }
}

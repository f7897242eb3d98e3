using System;
using System.Collections.Generic;
using System.Linq;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    /// <summary>
    /// Helpers that pick the contract and contract term in force on a date, or list the terms
    /// active up to a date or within a year.
    /// </summary>
    public static class SymvasiExtensions
    {
        /// <summary>
        /// Επιστρέφει την σύμβαση η οποία ισχύει για την ημερομηνια αναφοράς, μαζί με το σχετικό στοιχείο σύμβασης (ΣxΣ)
        /// </summary>
        /// <param name="symvaseisList">Λίστα με τις συμβάσεις τού εργαζόμενου. Η λίστα πρέπει να περιέχει και τα στοιχεία σύμβασης (ΣxΣ)</param>
        /// <param name="imerominiaAfora">Η ημερομηνία-στόχος, στην οποία ψάχνει σύμβαση</param>
        /// <returns>Η σύμβαση η οποία ισχύει για την ημερομηνία αναφοράς, μαζί με το σχετικό στοιχείο σύμβασης (ΣxΣ)</returns>
        public static SymvasiMeStoicheioDto? GetSymvasiMeStoicheio(List<SymvasiMeStoicheiaDto> symvaseisList, DateTime imerominiaAfora)
        {
            // Contracts are scanned in list order and the first matching term wins, so when
            // contracts overlap the earlier one in the list is returned.
            foreach (var symvasi in symvaseisList)
            {
                // A contract with no end date is treated as open-ended, so its last term runs
                // without limit.
                DateTime symvasiEos = symvasi.Eos == null ? DateTime.MaxValue : symvasi.Eos.Value;

                if (symvasi.StoicheiaSymvasis != null)
                {
                    // Terms are sorted by start so each term can end the day before the next one
                    // starts. For example, terms starting 1 March and 1 June give the first term
                    // the range 1 March to 31 May.
                    var sortedStoicheiaSymvasis = symvasi.StoicheiaSymvasis.OrderBy(ss => ss.Apo).ToList();

                    for (int i = 0; i < sortedStoicheiaSymvasis.Count; i++)
                    {
                        var currentStoicheioSymvasis = sortedStoicheiaSymvasis[i];

                        DateTime currentEos = symvasiEos;
                        if (i < (sortedStoicheiaSymvasis.Count) - 1)
                        {
                            // Only the last term runs to the contract end. The others stop the day
                            // before their successor, so term ranges never overlap.
                            currentEos = sortedStoicheiaSymvasis[i + 1].Apo.Date.AddDays(-1);
                        }

                        // Only the date part is compared, so the time of day in either value never
                        // affects the match.
                        if ((currentStoicheioSymvasis.Apo.Date <= imerominiaAfora.Date) && (imerominiaAfora.Date <= (currentEos.Date)))
                        {
                            SymvasiMeStoicheioDto symvasiMeStoicheio = new() { Symvasi = symvasi, StoicheioSymvasis = currentStoicheioSymvasis };

                            return symvasiMeStoicheio;
                        }
                    }
                }
            }

            // The result is null when no term of any contract covers the date, and also for an
            // empty list.
            return null;
        }

        /// <summary>
        /// Μετατρέπει την λίστα symvaseisList (List{SymvasiMeStoicheiaDto}) σε List{SymvasiMeStoicheioDto}, εφόσον προφανώς κάθε σύμβαση έχει 1+ ΣxΣ 
        /// συμπεριλαμβάνοντας και ληξιπρόθεσμες συμβάσεις
        /// </summary>
        /// <param name="symvaseisList">Λίστα με σύμβαση-ΣxΣ προς μετατροπή</param>
        /// <param name="imerominiaPouNaEinaiEnerges">Ημερομηνια από τις ΣxΣ που θα επιστραφούν</param>
        /// <param name="xroniaPouNaEinaiEnerges">Έτος από τις ΣxΣ που θα επιστραφούν</param>
        public static List<SymvasiMeStoicheioDto> GetSymvaseisAsSymvasiMeStoicheioList(List<SymvasiMeStoicheiaDto>? symvaseisList, DateTime? imerominiaPouNaEinaiEnerges = null, int? xroniaPouNaEinaiEnerges = null)
        {
            //Προϋποθέσεις
            if (imerominiaPouNaEinaiEnerges.HasValue && xroniaPouNaEinaiEnerges.HasValue)
            {
                // The two filters exclude each other: a year selects terms by the year of their
                // start, while a date selects terms started on or before it.
                throw new ArgumentException($"{nameof(xroniaPouNaEinaiEnerges)} & {nameof(imerominiaPouNaEinaiEnerges)} params cannot both have value");
            }

            // With neither filter given, the method lists the terms that have started as of now.
            if ((!imerominiaPouNaEinaiEnerges.HasValue) && (!xroniaPouNaEinaiEnerges.HasValue))
            {
                //Default value
                imerominiaPouNaEinaiEnerges = DateTime.Now;
            }

            List<SymvasiMeStoicheioDto> symvaseisSs = new();

            if (symvaseisList == null)
            {
                // A null list gives an empty result, not an exception.
                return symvaseisSs;
            }

            // Newest contracts come first. An open-ended contract sorts as if it ended on the
            // filter date, and with a year filter it sorts as if it had a null end.
            foreach (var symvasi in symvaseisList.OrderByDescending(c => c.Eos == null ? imerominiaPouNaEinaiEnerges : c.Eos).ToList())
            {
                var sss = symvasi.StoicheiaSymvasis?.OrderByDescending(ss => ss.Apo).ToList() ?? new();

                // Expired contracts are kept. Only terms that start in the future, or outside the
                // chosen year, are dropped.
                sss = xroniaPouNaEinaiEnerges.HasValue ? sss.Where(s => s.Apo.Year == xroniaPouNaEinaiEnerges.Value).ToList() : sss.Where(s => s.Apo <= imerominiaPouNaEinaiEnerges).ToList();

                foreach (var ss in sss)
                {
                    SymvasiMeStoicheioDto symvasiMeStoicheio = new() { Symvasi = symvasi, StoicheioSymvasis = ss };
                    symvaseisSs.Add(symvasiMeStoicheio);
                }
            }

            return symvaseisSs;
        }
    }
}

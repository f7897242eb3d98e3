using FenraRo.Finance.OpenData.Core.Models.Eetaa.Statistics;

namespace FenraRo.Finance.OpenData.Core.Models.Eetaa.Criteria
{
    public class MitrooDesmefseonCriteria : StatisticsCriteria<BOUNDS_RECORD>
    {
        public MitrooDesmefseonCriteria(int year, int month)
            : base(year, month)
        { }

        /// <summary>
        /// Flags are passed through to the export; nothing here enforces their combinations.
        /// </summary>
        public bool MonoAnakefalaiosi { get; set; }

        /// <summary>
        /// Αν true εμφανίζεται αναλυτικά η
        /// πληρωμή του τιμολογίου ανά δεσμευση
        /// (τιμολόγια που είχαν δέσμευση μέχρι 2015 πιθανόν να έχουν πολλαπλές πληρωμές στο 2016).
        /// </summary>
        public bool PlirisAnalisi { get; set; }

        /// <summary>
        /// Both default to true, so a new instance includes these sections unless a caller turns
        /// them off.
        /// </summary>
        public bool IncludeNOBOUND { get; set; } = true;
        public bool ShowPeriliptikos { get; set; } = true;

        public bool IncludeEADKleisimatos { get; set; }

        ///<summary>
        ///<para>Επιλέγει ποια δομή xml θα χρησιμοποιηθεί</para>
        ///<para>0 ==  πριν την 1η Ιουλίου 2016</para>
        ///<para>1 ==  μετά την 1η Ιουλίου 2016</para>
        ///</summary>
        public short exportSchema { get; set; }

        /// <summary>
        /// Only raises exportSchema to 1 from July 2016 onward; it never resets it to 0, so an
        /// earlier period keeps whatever value was set. The check Year &gt;= 2016 with Month &gt;=
        /// 7 covers the second half of 2016.
        /// </summary>
        public override void ValidateCriteria()
        {
            if (Year > 2016 || (Year >= 2016 && Month >= 7))
            {
                //Τροποποιημένο στοιχείο
                exportSchema = 1;
            }
        }
    }
}

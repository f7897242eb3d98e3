/*
 * Declares an option set that OptDefinition labels as expense receipt settings, derived from
 * SynOptions. Every property is a UserOptValue with the same CacheTag "Apodeixeis" and a Greek
 * display label. All of them are nullable or strings, so any option can be left without a value.
 */
using FenraRo.Core.EntityFramework.OptionDefinition;
using System;

namespace FenraRo.Finance.Core.Models.Options
{
    [OptDefinition(Label = "Ρυθμίσεις Αποδείξεων Δαπανών")]
    public class ApodeixeisExodonOptions : SynOptions
    {


        

        /// <summary>
        /// the display value
        /// </summary>
        [UserOptValue(CacheTag = "Apodeixeis", Label = "Εκδότης")]
        public string Ekdotis { get; set; }

        /// <summary>
        /// The nullable IDs here and below stay null until the user picks a value.
        /// </summary>
        [UserOptValue(CacheTag = "Apodeixeis", Label = "Τρόπος εξόφλησης")]
        public int? TroposExoflisisID { get; set; }



        [UserOptValue(CacheTag = "Apodeixeis", Label = "Τραπεζικός λογ/σμός")]
        public int? TrapezikosLogariasmosID { get; set; }

        [UserOptValue(CacheTag = "Apodeixeis", Label = "Τμήμα")]
        public int? TmimaID { get; set; }

        [UserOptValue(CacheTag = "Apodeixeis", Label = "Σειρά")]
        public int? SeiraID { get; set; }

        /// <summary>
        /// FromString is set only on the two DateTime? options, and no other property here uses it.
        /// </summary>
        [UserOptValue(CacheTag = "Apodeixeis", Label = "Ημ/νία έκδοσης", FromString = true)]
        public DateTime? HmeromhniaEkdoshs { get; set; }

        [UserOptValue(CacheTag = "Apodeixeis", Label = "Ημ/νία έκδοσης αξιογράφου", FromString = true)]
        public DateTime? HmeromhniaEkdoshsAxiografou { get; set; }

        /// <summary>
        /// As a nullable bool, this option has three states: true, false or unset.
        /// </summary>
        [UserOptValue(CacheTag = "Apodeixeis", Label = "Αντιγραφή σειράς από ΧΕΠ")]
        public bool? CopySeiraFromXEP { get; set; }

    }
}

/*
 * Declares a set of option values derived from UserOptions. Most properties are nullable IDs
 * tagged UserOptValue, and two are AppOptValue properties that Entity Framework leaves unmapped.
 * The constructor always hands the same fixed GUID to the base, so every instance carries that
 * identifier.
 */
using FenraRo.Core.EntityFramework.OptionDefinition;
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Core.Models.Options
{
    public class ApodeixeisEsodonOptions : UserOptions
    {
        /// <summary>
        /// Guid.Parse runs on each construction and always yields the same value from the literal.
        /// </summary>
        public ApodeixeisEsodonOptions() : base(Guid.Parse("0BA2285E-8E99-493A-9584-1413898F89A6")) { }


        [UserOptValue]
        public int? SeiraID { get; set; }

        [UserOptValue]
        public int? PosSeiraID { get; set; }
        
        [UserOptValue] 
        public int? EkdotisID { get; set; }

        [UserOptValue] 
        public int? EidosApodeixisID { get; set; }

        [UserOptValue]
        public short? TroposEispraksisID { get; set; }

        [UserOptValue]
        public int? SeiraOikothenProsafksiseonId { get; set; }

        // Αφορά στα ακυρωτικά ημερολογίων
        [UserOptValue]
        public int? SeiraAkyrotikouID { get; set; }

        /// <summary>
        /// NotMapped keeps these two AppOptValue properties out of the Entity Framework model,
        /// unlike the UserOptValue properties above.
        /// </summary>
        [AppOptValue, NotMapped]
        public long? KAProsafksiseonID { get; set; }

        /// <summary>
        /// This flag is non-nullable, so it reads false until set, while its neighbours start as
        /// null.
        /// </summary>
        [AppOptValue, NotMapped]
        public bool AllowEispraxiMivevaiomenon { get; set; }

        /// <summary>
        /// Αντιγραφή της σειράς εις το ακυρωτικό της απόδειξης απο την εγκυρη
        /// </summary>
        [UserOptValue]
        public bool? SeiraAkirotikouCopyFromEgkyri { get; set; }
    }
}

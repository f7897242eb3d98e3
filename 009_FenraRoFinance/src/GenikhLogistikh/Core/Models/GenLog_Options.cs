/*
 * Per-year settings row for GenLog. EtosID is the key, so there is at most one GenLog_Options row
 * per EtosID. Most switches are nullable bools, so any reader must choose how to treat null.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.GenikhLogistikh.Core.Models
{
    [Table("GenLog_Options")]
    public class GenLog_Options
    {
        public GenLog_Options()
        {
            
        }

        /// <summary>
        /// This single key column also serves as the row's identity, with no separate Id.
        /// </summary>
        [Key]
        public int EtosID { get; set; }

        public Boolean isEnabledGenLog { get; set; }

        public Boolean? AutoCreateKodikoSynalasomenou { get; set; }
        public Boolean? AutoCreateKodikoOfeileth { get; set; }

        /// <summary>
        /// MorfiKodikou and the other Pagia_* text settings are stored as plain strings, and
        /// nothing in this class parses or checks them.
        /// </summary>
        public String MorfiKodikou { get; set; }

        public Boolean? ShowKatastasiArthrou { get; set; }
        public Boolean? AllowEditAutomataArthra { get; set; }

        public Boolean? FPAEnabled { get; set; }
        public Boolean? AutoCreateArthra { get; set; } 
        public String Pagia_MorfiKodikou { get; set; }
        public int? Pagia_DefaultTroposApodosis { get; set; }
        public int? Pagia_MinimumPosoOfTotalAposvesi { get; set; }

        public string Pagia_GenLogAposveseonFilter { get; set; }
        

        public string Pagia_GenLogEpixorigiseonFilter { get; set; }

        public string Pagia_GenLogAposvesthentonFilter { get; set; }
        public string Pagia_GenLogPagiouFilter { get; set; }
     
        public string Pagia_MorfiBeltiosisSuffix { get; set; }
        public string Pagia_OrganismosProelefsisPrefixIndex { get; set; }

        public bool? AllowAutomatiEnimerosiPagiwnAnaKodikoGenLog { get; set; }

        /// <summary>
        /// Nullable counterpart of the same-named flag on ArthraMazikesEnimeroseisParameters, where
        /// it is a plain bool. The next property pairs the same way.
        /// </summary>
        public bool? CreateArthraFromParastatikaWithHmerominiaParalavis { get; set; }

        public bool? CreateArthraFromMisthWithHmerominiaParalavis { get; set; }
   
        /// <summary>
        /// Both columns are database-computed. Entity Framework does not write them on insert or
        /// update, and it reads them back after saving.
        /// </summary>
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.Computed)] public DateTime? CreatedOn { get; set; }
        [DatabaseGeneratedAttribute(DatabaseGeneratedOption.Computed)]  public string? CreatedBy { get; set; }

        public bool? Pagia_AxiaKtisisStoKatharo { get; set; }
    }
}

using FenraRo.Core.EntityFramework.OptionDefinition;
using System.ComponentModel.DataAnnotations.Schema;
using FenraRo.Finance.Core.Abstractions.KleisimoTameiou;

namespace FenraRo.Finance.Core.Models.Options;

/// <summary>
/// Cash-desk closing defaults. Properties marked UserOptValue are stored per user; AppOptValue ones
/// apply to the whole application. All share the "KleisimoTamiou" cache tag.
/// </summary>
public class KleisimoTameiouOptions : SynOptions
{
    /// <summary>
    /// Not persisted as an option, so it is never read from or written to the settings store.
    /// </summary>
    [NotMapped]
    public int? EkdotisID { get; set; }

    /// <summary>
    /// Σειρά μητρώου σειρών παραστατικών.
    /// </summary>
    [UserOptValue(CacheTag = "KleisimoTamiou")]
    public int? SeiraGrammatiouID { get; set; }

    /// <summary>
    /// Προεπιλεγμένο πεδίο διαχείρισης <see cref="AitiologiaGrammatiou"/>.
    /// </summary>
    [UserOptValue(CacheTag = "KleisimoTamiou")]
    public int? AitiologiaGrammatiouID { get; set; }

    /// <summary>
    /// Προεπιλεγμένη αιτιολογία
    /// </summary>
    [UserOptValue(CacheTag = "KleisimoTamiou")]
    public string AitiologiaGrammatiou { get; set; }

    /// <summary>
    /// Τρόπος έκδοσης Γραμμάτιου.
    /// </summary>
    [UserOptValue(CacheTag = "KleisimoTamiou")]
    public int? TroposEispraksisGrammatiouID { get; set; }

    /// <summary>
    /// Τραπεζικός λογαριασμός για την είσπραξη εσόδων.
    /// </summary>
    [UserOptValue(CacheTag = "KleisimoTamiou")]
    public int? TrapezikosLogariasmosID { get; set; }


    /// <summary>
    /// Σειρά μητρώου σειρών παραστατικών.
    /// </summary>
    [UserOptValue(CacheTag = "KleisimoTamiou")]
    public int? SeiraTriplotipouID { get; set; }

    /// <summary>
    /// Προεπιλεγμένο πεδίο διαχείρισης <see cref="AitiologiaTriplotipou"/>.
    /// </summary>
    [UserOptValue(CacheTag = "KleisimoTamiou")]
    public int? AitiologiaTriplotipouID { get; set; }

    /// <summary>
    /// Προεπιλεγμένη αιτιολογία
    /// </summary>
    [UserOptValue(CacheTag = "KleisimoTamiou")]
    public string AitiologiaTriplotipou { get; set; }
    
    /// <summary>
    /// Application-wide flag; every value here is nullable, so null means the option has not been
    /// set rather than false.
    /// </summary>
    [AppOptValue(CacheTag = "KleisimoTamiou")]
    public bool? ShowAkires { get; set; }
    
    /// <summary>
    /// Application-wide flag, nullable so an unset value stays distinct from an explicit false.
    /// </summary>
    [AppOptValue(CacheTag = "KleisimoTamiou")]
    public bool? TrapezikoslogariasmosApoApodeixeis { get; set; }
    
    /// <summary>
    /// Application-wide; null means no grouping mode has been chosen.
    /// </summary>
    [AppOptValue(CacheTag = "KleisimoTamiou")]
    public TroposOmadopoihsisGrammateionKleisimatosTameiou? OmadopoihshGrammatiou { get; set; }
}

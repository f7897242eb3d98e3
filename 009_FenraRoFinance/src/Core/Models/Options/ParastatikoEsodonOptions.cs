/*
 * Groups the settings for ParastatikoEsodonOptions as nullable properties on a SynOptions
 * subclass. Each property except EkdotisId carries a UserOptValue attribute that places it under
 * the ParastatikoEsodou cache tag with a display label.
 */
using FenraRo.Core.EntityFramework.OptionDefinition;
using System.ComponentModel.DataAnnotations.Schema;

namespace FenraRo.Finance.Core.Models.Options;

[OptDefinition(Label = "Ρυθμίσεις Παραστατικών Εσόδων")]
public class ParastatikoEsodonOptions : SynOptions
{
    [UserOptValue(CacheTag = "ParastatikoEsodou", Label = "Είδος Παραστατικού")]
    public int? EidosParastatikouID { get; set; }
    /// <summary>
    /// Προεπιλεγμένη Σειρά Παραστατικού Εσόδου.
    /// </summary>
    [UserOptValue(CacheTag = "ParastatikoEsodou", Label = "Σειρά")]
    public int? SeiraID { get; set; }
    
    /// <summary>
    /// Σειρά Ακυρωτικού παραστατικού εσόδου.
    /// </summary>
    [UserOptValue(CacheTag = "ParastatikoEsodou", Label = "Σειρά Ακυρωτικού")]
    public int? SeiraAkyrotikouID { get; set; }
    
    
    /// <summary>
    /// Προεπιλεγμένο πεδίο διαχείρισης <see cref="FenraRo.Finance.Core.Models.Parastatiko.AitiologiaTriplotipou.AitiologiaTriplotipouID"/> .
    /// </summary>
    [UserOptValue(CacheTag = "ParastatikoEsodou", Label = "Προεπιλεγμένη αιτιολογία παραστατικού εσόδου")]
    public int? AitiologiaTriplotipouId { get; set; }
    
    /// <summary>
    /// Nullable bool, so an unset value (null) stays distinct from an explicit false.
    /// </summary>
    [UserOptValue(CacheTag = "ParastatikoEsodou", Label = "Αυτόματη δημιουργία δελτίου εξαγωγής")]
    public bool? AutoCreateDeltioExagogis { get; set; }
    
    /// <summary>
    /// Stored as a string, unlike SeiraID and SeiraAkyrotikouID, which hold int ids.
    /// </summary>
    [UserOptValue(CacheTag = "ParastatikoEsodou", Label = "Σειρά δελτίου εξαγωγής")]
    public string SeiraDeltiouExagodis { get; set; }
    
    [UserOptValue(CacheTag = "ParastatikoEsodou", Label = "Τμήμα δελτίου εξαγωγής")]
    public int? TmimaDeltiou { get; set; }
    
    /// <summary>
    /// NotMapped keeps Entity Framework from mapping this property to a column, and it has no
    /// option attribute.
    /// </summary>
    [NotMapped]
    public int? EkdotisId { get; set; }
}

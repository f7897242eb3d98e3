/*
 * Holds the TriplotipoOptions values on a SynOptions subclass. SeiraID sits under the Triplotipo
 * cache tag, while the remaining option properties use the Grammatio tag, so they fall into two
 * tag groups.
 */
using FenraRo.Core.EntityFramework.OptionDefinition;
using System.ComponentModel.DataAnnotations.Schema;
using FenraRo.Finance.Core.Abstractions.KleisimoTameiou;

namespace FenraRo.Finance.Core.Models.Options;

public class TriplotipoOptions : SynOptions
{
    /// <summary>
    /// Προεπιλεγμένη σειρά τριπλότυπου.
    /// </summary>
    [UserOptValue(CacheTag = "Triplotipo")]
    public int? SeiraID { get; set; }

    /// <summary>
    /// Excluded from Entity Framework mapping and carries no option attribute.
    /// </summary>
    [NotMapped]  public int? EkdotisID { get; set; }
    
    /// <summary>
    /// Προεπιλεγμένο ποσοστό ΦΠΑ
    /// </summary>
    [UserOptValue(CacheTag = "Grammatio")]
    public int? FPA { get; set; }
    
    /// <summary>
    /// Προεπιλεγμένη αιτιολογία για Γραμμάτια.
    /// </summary>
    [UserOptValue(CacheTag = "Grammatio")]
    public int? AforaID { get; set; }
    
    
    [UserOptValue(CacheTag = "Grammatio")]
    public int? SeiraAkyrotikouID { get; set; }
    
    /// <summary>
    /// These last two use AppSetting rather than UserOptValue, under the same Grammatio tag.
    /// </summary>
    [AppSetting(CacheTag = "Grammatio")]
    public bool? AllowNegativesOnApefthiasEispraxis { get; set; }
    
    [AppSetting(CacheTag = "Grammatio")]
    public bool? AitiologiaIncludeAnagnoristikoKatalogon { get; set; }
    
}

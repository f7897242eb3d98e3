/*
 * Holds one application user's settings: name, email and Afm, nullable int links, several role and
 * permission values, two boolean flags, an id list and three paired permission settings. The base
 * EntityDto takes a string key.
 */
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using System.ComponentModel.DataAnnotations;

namespace FenraRo.AnthropinoDynamiko.DataModel
{
    [EntityType("AppUser")]
    public class AppUserDto : EntityDto<string>
    {
        public string FullName { get; set; }

        public string Email { get; set; }

        public string Afm { get; set; }
        public int? ErgazomenosId { get; set; }

        public int? MyOrganogrammaId { get; set; }

        /// <summary>
        /// The Display attribute gives this property the label "Ρόλος" wherever DataAnnotations
        /// metadata is read for display.
        /// </summary>
        [Display(Name = "Ρόλος")]
        public AppRole Role { get; set; }

        public TopothetisiRole TopothetisiRole { get; set; }
        public AdeiesRole AdeiesRole { get; set; }

        public PermissionToSubmitAdeies PermissionToSubmitAdeies { get; set; }

        public bool EpitrepetaiNaAllakseiPosoStoicheionMisthodosias { get; set; }
        public bool CanLockYpologismoMisthodosias { get; set; }
        /// <summary>
        /// Has no initializer, so it is null until a caller assigns a list.
        /// </summary>
        public List<int> AllowedErgodotesIds { get; set; }

        // monad permissions
        public bool? IsPermissionOrometrisiEnabled { get; set; }
        /// <summary>
        /// Each nullable flag is paired with a nullable string of ids rather than a list, so null
        /// here means unset, which differs from false or an empty string.
        /// </summary>
        public string? MonadesIdsPermissionOrometrisi { get; set; }
        
        // monad permissions
        public bool? IsPermissionVardiologioEnabled { get; set; }
        public string? MonadesIdsPermissionVardiologio { get; set; }
        
        // monad permissions
        public bool? IsPermissionParousiologioEnabled { get; set; }
        public string? MonadesIdsPermissionParousiologio { get; set; }

    }
}

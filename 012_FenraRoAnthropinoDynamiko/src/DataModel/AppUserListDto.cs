/*
 * A list-row shape of an application user, derived from EntityDto<string> rather than AppUserDto.
 * It repeats some of AppUserDto's identity, role and permission fields, adds ErgodotesIds with a
 * separate text field ErgodotesPerigrafi, and has no monad permission settings.
 */
using System.Collections.Generic;
using FenraRo.AnthropinoDynamiko.DomainLogic;
using System.ComponentModel.DataAnnotations;

namespace FenraRo.AnthropinoDynamiko.DataModel
{
    [EntityType("AppUser")]
    public class AppUserListDto : EntityDto<string>
    {
        public string FullName { get; set; }

        public string Email { get; set; }

        public string Afm { get; set; }

        [Display(Name = "Ρόλος")]
        public AppRole Role { get; set; }
        public PermissionToSubmitAdeies PermissionToSubmitAdeies { get; set; }
        public bool EpitrepetaiNaAllakseiPosoStoicheionMisthodosias { get; set; }
        public List<int> ErgodotesIds { get; set; }
        public string ErgodotesPerigrafi { get; set; }

    }
    
}

/*
 * Groups three settable boolean flags about a user; ProsopikoAppUserFullInfoDto exposes one
 * instance through its AppUserEgkriseisInfo property.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    public class AppUserEgkriseisInfo
    {
        public bool IsEgkritis { get; set; }
        public bool YparxounAdeiesPouThelounEgkrisiApoAftonApoTheseis { get; set; }
        public bool EgkrineiLogoMonadas { get; set; }

    }
}

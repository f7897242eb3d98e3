/*
 * Holds the settings of one EnergeiaEkkremotitas: Titlos, Icon, Typos, an optional Component and
 * Url. Unless a caller overrides them, IsFinalizingAction is true and the response type is
 * EkkremotitaActionResponse.
 */
namespace FenraRo.AnthropinoDynamiko.Abstractions
{
    public class EnergeiaEkkremotitas
    {
        public string ResponseType { get; set; } = "EkkremotitaActionResponse"; // the response class stands in the staff domain (ProsopikoApp.Abstractions)
        public bool IsFinalizingAction { get; set; } = true;
        public string Titlos { get; set; }
        public string Icon { get; set; }
        public EnergiaEkkremotitasType Typos { get; set; }
        public EnergiaEkkremotitasComponents? Component { get; set; }
        public string Url { get; set; }
    }
}

namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

/// <summary>
/// The screen that shows the org chart filters; it decides which units and employees the user may pick.
/// </summary>
public enum FiltersAccessRegion
{
    Unspeficied,
    AitiseisList,
    Adeiologio,
    Orometrisi,
    Vardiologio,
    Parousiologio,
    OnlyParousiologio
}

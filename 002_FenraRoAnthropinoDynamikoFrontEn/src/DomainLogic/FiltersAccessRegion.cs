namespace FenraRo.AnthropinoDynamiko.FrontEnd.OrganogrammaApp.DomainLogic;

/// <summary>
/// The screen an org chart filter serves; it decides which units and employees the filter offers.
/// </summary>
public enum FiltersAccessRegion
{
    Unspeficied,
    AitiseisList,
    Adeiologio,
    Parousiologio,
    OnlyParousiologio,
    Orometrisi,
    Vardiologio,
}

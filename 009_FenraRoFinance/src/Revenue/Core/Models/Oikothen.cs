namespace FenraRo.Finance.Revenue.Core.Models;

/// <summary>
/// Ex-officio charge document raised by the service itself; Apodeixh is the income receipt it was collected on.
/// </summary>
public class Oikothen
{
    public ApodeixhEsodon Apodeixh { get; set; }
}

namespace FenraRo.Finance.Revenue.Core.Models;

/// <summary>
/// One instalment of a payment facility.
/// </summary>
public class DosiDiefkolinsis
{
    public Diefkolinsi Diefkolinsi { get; set; }
}

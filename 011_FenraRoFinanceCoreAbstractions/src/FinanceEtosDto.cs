/*
 * Data holder pairing an int Id with an Etos value stored as a string.
 */
namespace FenraRo.Finance.Core.Abstractions;

public class FinanceEtosDto
{
    public int Id { get; set; }
    public string Etos { get; set; }
}

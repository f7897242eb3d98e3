namespace FenraRo.Finance.Core.Abstractions;

/// <summary>
/// Bank record; nullable IsMetrita leaves the flag unknown when missing.
/// </summary>
public class TrapezaDto
{
    public int Id { get; set; }
    public string Perigrafi { get; set; }
    public bool? IsMetrita { get; set; }

    /// <summary>
    /// Bank Identification Code
    /// </summary>
    public string Bic { get; set; }

    /// <summary>
    /// Arithmos Forologikou Mitroou
    /// </summary>
    public string Afm { get; set; }

    public string Diefthinsi { get; set; }
}

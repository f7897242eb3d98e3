namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

/// <summary>
/// A person named by surname and first name, with an optional code.
/// </summary>
public interface IProsopo
{
    string Kodikos { get; }
    string Eponimo { get; }
    string Onoma { get; }
}

namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.Interfaces;

public interface IOrganogrammaAppContext
{
}

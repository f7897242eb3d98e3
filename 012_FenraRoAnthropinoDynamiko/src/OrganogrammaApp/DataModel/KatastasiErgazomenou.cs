namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;

public enum KatastasiErgazomenou
{
    Energos = 1,
    Apochorisas = 2,
    Passive = 3,
}

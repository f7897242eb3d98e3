namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;

public enum TopothetisiMode
{
    Ergazomenos,
    Ergazomenou,
    Ergazomenwn,
    Ypallilos,
    Thesi,
    Misthodosia,
}

/*
 * Four modes numbered 0 to 3 in declaration order; reordering them renumbers them.
 */
namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DataModel;

public enum ProsopikoViewMode
{
    Topothetiseis,
    Apospaseis,
    Efthinis,
    Ypallilos,
}

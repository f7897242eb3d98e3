/*
 * Pairs a HasDedoulevmenaDependency flag with a list of descriptions; the list has no initializer,
 * so it stays null unless set.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions
{
    public class AitisiAdeiasDeleteDependenciesResponse
    {
        public bool HasDedoulevmenaDependency { get; set; }
        
        public List<string> DedoulevmenaPerigrafes { get; set; }
    }
}

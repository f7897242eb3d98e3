/*
 * Carries only the AitisiAdeiasId that a delete-dependencies lookup is asked about.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions
{
    public class AitisiAdeiasDeleteDependenciesRequest
    {
        public int AitisiAdeiasId { get; set; }
    }
}

/*
 * Small pair of an integer Id and its KatastasiAitisis state.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

    public class PreviousAitisiAdeiasData
    {
        public int Id { get; set; }

        public KatastasiAitisis KatastasiAitisis { get; set; }
    }
}

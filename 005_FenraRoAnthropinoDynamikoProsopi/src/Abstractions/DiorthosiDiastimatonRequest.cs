/*
 * Request for a year Etos; MiDiorthoseisOsousExounMetavallomenoOrario starts true unless the
 * caller sets it to false.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.Abstractions
{
    public class DiorthosiDiastimatonRequest
    {
        public int Etos { get; set; }

        public bool MiDiorthoseisOsousExounMetavallomenoOrario { get; set; } = true;
    }
}

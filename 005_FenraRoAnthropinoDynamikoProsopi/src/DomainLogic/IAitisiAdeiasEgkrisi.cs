/*
 * Defines one approval step of a request and a default GetDescription. That method renders the
 * step's order number, an optional approver text passed in by the caller, the status description
 * and, for a rejection, the comment.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.Utilities;
using System.Text;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    /// <inheritdoc cref="Entity"/>
    public interface IAitisiAdeiasEgkrisi
    {
        ///<inheritdoc cref="AitisiAdeiasEgkrisi.SeiraEgkrisis"/>
        int SeiraEgkrisis { get; set; }

        ///<inheritdoc cref="AitisiAdeiasEgkrisi.KatastasiEgrisisAitisis"/>
        KatastasiEgrisisAitisis KatastasiEgrisisAitisis { get; set; }

        ///<inheritdoc cref="AitisiAdeiasEgkrisi.Scholio"/>
        string? Scholio { get; set; }

        ///<inheritdoc cref="AitisiAdeiasEgkrisi.ErgazomenosEgkrisisId"/>
        int? ErgazomenosEgkrisisId { get; set; }

        ///<inheritdoc cref="AitisiAdeiasEgkrisi.ThesiEgkrisisId"/>
        int? ThesiEgkrisisId { get; set; }

        ///<inheritdoc cref="AitisiAdeiasEgkrisi.AitisiAdeiasEgkrisiRithmisiId"/>
        int? AitisiAdeiasEgkrisiRithmisiId { get; set; }


        /// <inheritdoc cref="AitisiAdeiasEgkrisi.GetDescription"/>
        public string GetDescription(string? ergazomenosPerigrafi)
        {
            StringBuilder builder = new();
            // The order number always comes first, followed by a dot and a space, for example "2.
            // ".
            builder.Append($"{SeiraEgkrisis}. ");

            // Approver text that is empty or only whitespace is treated like null and skipped, so
            // no extra space is added.
            if (string.IsNullOrWhiteSpace(ergazomenosPerigrafi) == false)
            {
                builder.Append($"{ergazomenosPerigrafi} ");
            }

            builder.Append($"{KatastasiEgrisisAitisis.GetDescription()}");

            // The comment is shown only for the Aporripsi status. For any other status Scholio is
            // ignored even when it is set.
            if (KatastasiEgrisisAitisis == KatastasiEgrisisAitisis.Aporripsi && string.IsNullOrWhiteSpace(Scholio) == false)
            {
                // The comment follows the status text directly, with no space between them. For
                // example, step 2 with approver X, rejected with comment C, gives "2. X " followed
                // by the status description and then "(C)".
                builder.Append($"({Scholio})");
            }

            return builder.ToString();
        }
    }
}

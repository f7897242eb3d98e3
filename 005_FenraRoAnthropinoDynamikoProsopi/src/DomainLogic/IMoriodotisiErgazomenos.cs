/*
 * Read-write contract for one record holding a KatastasiYpologismou state, the text fields Scholia
 * and Sfalmata, five decimal partial scores, a decimal total, and the ErgazomenosId and
 * MoriodotisiId keys.
 */
using System.ComponentModel.DataAnnotations;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

public interface IMoriodotisiErgazomenos
{
    int Id { get; set; }
    KatastasiYpologismou Katastasi { get; set; }

    string Scholia { get; set; }

    string Sfalmata { get; set; }

    MoriodotisiEidosThesis EidosThesis { get; set; }

    decimal VathmologiaProsonton { get; set; }

    decimal VathmologiaEmpeirias { get; set; }

    decimal VathmologiaAxiologisis { get; set; }

    decimal VathmologiaSinenteuxis { get; set; }

    decimal VathmologiaAllon { get; set; }

    /// <summary>
    /// A plain settable value: nothing in this contract derives it from the five Vathmologia fields
    /// above.
    /// </summary>
    decimal SinolikiVathmologia { get; set; }

    int ErgazomenosId { get; set; }

    int MoriodotisiId { get; set; }
}

/*
 * Data holders with no logic. SymvaseisComponentsViewData carries an employee's id, appointment
 * and start-of-duties dates, a flag for calculating from the appointment date, an insurance number
 * and the employee details. SymvaseisMeStoixeiaVm pairs a contract with one of its element
 * records, together with a count, an active flag, a computed end date and a scale table.
 */
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

using System;

namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;

public class SymvaseisComponentsViewData
{
    public int ErgazomenosId { get; set; }
    public DateTime? ImerominiaDiorismou { get; set; }
    public DateTime? ImerominiaAnalipsisKathikontwn { get; set; }
    public bool? YpologismosMeImerominiaDiorismou { get; set; }
    public string ArithmosMitroouIka { get; set; }
    public ErgazomenosDetailDto ErgazomenosDetailDto { get; set; }
}

public class SymvaseisMeStoixeiaVm
{
    public StoicheiaSymvasisDto StoicheioSymvasis { get; set; }
    public SymvasiDto Symvasi { get; set; }
    public int SynoloStoicheionSymvasis { get; set; }
    public bool IsEnergiSymvasi { get; set; }
    /// <summary>
    /// Null when no end date has been computed.
    /// </summary>
    public DateTime? YpologismenoEos { get; set; }
    public PinakasKlimakionDto PinakasKlimakion { get; set; }
}

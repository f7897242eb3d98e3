/*
 * Adds the calculation's description, date, state and two decision records to the base row. It
 * also redefines equality so that rows match by entity Id instead of by employee and calculation.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using System;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

[EntityType("YpologismosProsopikouErgazomenos")]
public class YpologismosProsopikouErgazomenosListDto : YpologismosProsopikouErgazomenosBaseDto
{
    public string YpologismosProsopikouPerigrafi { get; set; }
    public DateTime YpologismosProsopikouImerominia { get; set; }
    public KatastasiYpologismou YpologismosProsopikouKatastasi { get; set; }
    public KlimakioApofasiDto? KlimakioApofasi { get; set; }
    public VathmosApofasiDto? VathmosApofasi { get; set; }

    /// <summary>
    /// Compares Id with any base-type instance, so two rows for the same employee and calculation
    /// but with different Id are unequal; hashing Id keeps the hash consistent with this.
    /// </summary>
    public override bool Equals(object? obj)
    {
        if (obj is YpologismosProsopikouErgazomenosBaseDto emp)
        {
            return (obj as YpologismosProsopikouErgazomenosBaseDto)?.Id == Id;
        }
        return false;
    }

    public override int GetHashCode()
    {
        return Id.GetHashCode();
    }
}

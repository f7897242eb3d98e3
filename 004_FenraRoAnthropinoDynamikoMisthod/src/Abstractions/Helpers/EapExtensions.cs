/*
 * Splits an employee's net payable amount between an EAP payment and the remainder to be drawn
 * from the payment account, choosing the rule by payment period id. The DTO overload reads the
 * period, split option, payable and advance amount from the DTO. It then delegates to the core
 * overload, which returns both amounts as a tuple.
 */
using System;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.Abstractions.Helpers;

public static class EapExtensions
{
    public static (decimal PosoEAP, decimal AnalipsisLogariasmouPliromis) CalculateEeapPliroteoAB(this YpologismosMisthodosiasErgazomenosListDto dto, bool throwException = true)
    {
        // With no payment period there is nothing to split, so both parts are zero.
        if (dto.EapPeriodosPliromisId is null)
        {
            return (0, 0);
        }

        // A missing split choice defaults to AKaiB15, which is the half-and-half split.
        return CalculateEeapPliroteoAB(dto.EapPeriodosPliromisId.Value, dto.EapAbDekapenthimero ?? EapAbDekapenthimero.AKaiB15, dto.SynoloPliroteo, dto.PosoProkatavolisEap, throwException);
    }

    public static (decimal PosoEAP, decimal AnalipsisLogariasmouPliromis) CalculateEeapPliroteoAB(int? eapPeriodosPliromisId, EapAbDekapenthimero eapAbDekapenthimero, decimal pliroteo, decimal posoProkatavolon, bool throwException = true)
    {
        // Both parts start at zero, so any period id or split value not handled by the switch
        // yields (0, 0).
        decimal posoEAP = 0;
        decimal analipsisLogariasmouPliromis = 0;
        if (eapPeriodosPliromisId is not null)
        {
            switch (eapPeriodosPliromisId)
            {
                case 1:
                    switch (eapAbDekapenthimero)
                    {
                        case EapAbDekapenthimero.AKaiB15:
                            // Half the payable is rounded to cents away from zero and the
                            // remainder is the difference, so the two parts always sum to
                            // pliroteo: 100.05 / 2 = 50.025 rounds to 50.03, leaving 50.02.
                            posoEAP = Math.Round(pliroteo / 2, 2, MidpointRounding.AwayFromZero);
                            analipsisLogariasmouPliromis = pliroteo - Math.Round(pliroteo / 2, 2, MidpointRounding.AwayFromZero);
                            break;
                        case EapAbDekapenthimero.A15:
                            posoEAP = pliroteo;
                            analipsisLogariasmouPliromis = 0;
                            break;
                        case EapAbDekapenthimero.B15:
                            posoEAP = 0;
                            analipsisLogariasmouPliromis = pliroteo;
                            break;
                    }
                    break;
                case 3:
                    // Period 3 is not supported; callers passing throwException as false get (0,
                    // 0) instead of a NotImplementedException.
                    if (throwException)
                    {
                        throw new NotImplementedException("Εξόφληση Τακτικού Χρηματικού Εντάλματος");
                    }
                    else
                    {
                        return (0, 0);
                    }
                // Periods 11, 14, 15 and 16 all route the full payable through EAP with nothing
                // left for the account.
                case 11:
                    posoEAP = pliroteo;
                    analipsisLogariasmouPliromis = 0;
                    break;
                case 12:
                    // Period 12 pays only the advance amount through EAP and leaves nothing to
                    // draw from the account, whatever pliroteo is.
                    posoEAP = posoProkatavolon;
                    analipsisLogariasmouPliromis = 0;
                    break;
                case 13:
                    posoEAP = posoProkatavolon;
                    // Period 13 pays the advance through EAP and the rest of the payable from the
                    // account: pliroteo 800 and advances 300 give (300, 500).
                    analipsisLogariasmouPliromis = pliroteo - posoProkatavolon;
                    break;
                case 14:
                    posoEAP = pliroteo;
                    analipsisLogariasmouPliromis = 0;
                    break;
                case 15:
                    posoEAP = pliroteo;
                    analipsisLogariasmouPliromis = 0;
                    break;
                case 16:
                    posoEAP = pliroteo;
                    analipsisLogariasmouPliromis = 0;
                    break;
            }
        }

        return (posoEAP, analipsisLogariasmouPliromis);
    }
}

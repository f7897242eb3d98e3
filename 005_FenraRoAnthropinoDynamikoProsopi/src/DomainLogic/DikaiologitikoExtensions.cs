/*
 * Checks that a dikaiologitiko's three dates are in order, and throws on null.
 */
using System;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    public static class DikaiologitikoExtensions
    {
        public static bool DatesValid(this DataModel.IDikaiologitiko dikaiologitiko)
        {
            if (dikaiologitiko == null) {
                throw new ArgumentNullException();
            }

            // Valid when ImerominiaApoktisis ≤ ImerominiaKatathesis ≤ ImerominiaAnagnorisis; equal
            // dates count as valid.
            if (dikaiologitiko.ImerominiaKatathesis < dikaiologitiko.ImerominiaApoktisis
                || dikaiologitiko.ImerominiaAnagnorisis < dikaiologitiko.ImerominiaApoktisis
                || dikaiologitiko.ImerominiaAnagnorisis < dikaiologitiko.ImerominiaKatathesis) {

                return false;
            }

            return true;
        }
    }
}

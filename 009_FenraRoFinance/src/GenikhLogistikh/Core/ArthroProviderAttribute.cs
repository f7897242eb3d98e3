/*
 * Attribute that tags a target with one Enums.EidosArthrou value. Eidos is fixed at construction
 * because its setter is private.
 */
using System;

namespace FenraRo.Finance.GenikhLogistikh.Core
{
    public class ArthroProviderAttribute:Attribute
    {
        public ArthroProviderAttribute(Enums.EidosArthrou eidos)
        {
            this.Eidos = eidos;
        }
        public Enums.EidosArthrou Eidos { get; private set; }
    }
}

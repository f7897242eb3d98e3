using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;
using System;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic
{
    /// <summary>
    /// Το property MiErgasimi έχει σημασιολογία άρνησης (μη εργάσιμη)
    /// </summary>
    public interface IDedoulevmeno
    {
        ///<inheritdoc cref="Dedoulevmeno.ImerominiaEnarxisErgasias"/>
        DateTime ImerominiaEnarxisErgasias { get; set; }

        ///<inheritdoc cref="Dedoulevmeno.Eisodos"/>
        DateTime? Eisodos { get; set; }

        ///<inheritdoc cref="Dedoulevmeno.Katastasi"/>
        KatastasiParousiasErgazomenou Katastasi { get; set; }

        ///<inheritdoc cref="Dedoulevmeno.MiErgasimi"/>
        bool MiErgasimi { get; set; }

        ///<inheritdoc cref="Dedoulevmeno.EinaiDiorthomeno"/>
        bool EinaiDiorthomeno { get; set; }

        ///<inheritdoc cref="Dedoulevmeno.DedoulevmenaLepta"/>
        int DedoulevmenaLepta { get; set; }

        ///<inheritdoc cref="Dedoulevmeno.ProvlepomeniEisodos"/>
        DateTime? ProvlepomeniEisodos { get; set; }

        ///<inheritdoc cref="Dedoulevmeno.ProvlepomeniExodos"/>
        DateTime? ProvlepomeniExodos { get; set; }

        ///<inheritdoc cref="Dedoulevmeno.LeptaProvlepomenisErgasias"/>
        int LeptaProvlepomenisErgasias { get; set; }

        ///<inheritdoc cref="Dedoulevmeno.OresRepo"/>
        decimal OresRepo { get; set; }

        ///<inheritdoc cref="Dedoulevmeno.AitisiAdeiasId"/>
        int? AitisiAdeiasId { get; set; }

        ///<inheritdoc cref="Dedoulevmeno.ErgazomenosId"/>
        int ErgazomenosId { get; set; }

        ///<inheritdoc cref="Dedoulevmeno.YperoriaSeLeptaApogevmatiniMexriTis22"/> 
        int YperoriaSeLeptaApogevmatiniMexriTis22 { get; set; }

        ///<inheritdoc cref="Dedoulevmeno.YperoriaSeLeptaNykteriniErgasimonApo22Mexri6"/> 
        int YperoriaSeLeptaNykteriniErgasimonApo22Mexri6 { get; set; }

        ///<inheritdoc cref="Dedoulevmeno.YperoriaSeLeptaImerisiaKaiNykteriniEksairesimonApo6Mexri22"/> 
        int YperoriaSeLeptaImerisiaKaiNykteriniEksairesimonApo6Mexri22 { get; set; }

        ///<inheritdoc cref="Dedoulevmeno.YperoriaSeLeptaImerisiaKaiNykteriniEksairesimonApo22Mexri6"/> 
        int YperoriaSeLeptaImerisiaKaiNykteriniEksairesimonApo22Mexri6 { get; set; }

        ///<inheritdoc cref="Dedoulevmeno.YperoriaSeLeptaSymplirosiSeErgasimiNykterini"/> 
        int YperoriaSeLeptaSymplirosiSeErgasimiNykterini { get; set; }

        ///<inheritdoc cref="Dedoulevmeno.YperoriaSeLeptaSymplirosiSeEksairesimiImerisiaKaiNykterini"/> 
        int YperoriaSeLeptaSymplirosiSeEksairesimiImerisiaKaiNykterini { get; set; }


        /// <summary>
        /// Επιστρέφει την έξοδο (Eisodos + DedoulevmenaLepta), ή null αν δεν υπάρχει είσοδος
        /// </summary>
        public DateTime? GetExodos()
        {
            // Without an entry time there is nothing to add the worked minutes to, so no exit can
            // be derived.
            if (Eisodos == null)
            {
                return default(DateTime?);
            }
            else
            {
                // The exit is computed, not stored. For example, entry 08:00 plus 450 worked
                // minutes gives 15:30, and that may fall on the next day.
                return Eisodos.Value.AddMinutes(DedoulevmenaLepta);
            }
        }
    }
}

/*
 * Holds the data of the Astheneies form: the two TroposPerikopis modes, the selected days, the day
 * counts, PosoEpidotisisIka and two lists of YpologismenoStoicheioMisthodosiasExtendedDto rows.
 * The constructor requires the TroposPerikopisImeromisthiou value, sets the form kind, and creates
 * an empty StoicheiaMisthodosiasAstheneias list. PosoApodoxonAsthenias totals that list's Poso on
 * every read. ImeresXorisMeiosi is likewise derived from two stored counts.
 */
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

public class DedomenaFormasAstheneiasDto : DedomenaEidikisFormasYpologismouDto
{
    /// <summary>
    /// Defaults to Aytonomo when the caller leaves it unset.
    /// </summary>
    public AstheneiaTroposPerikopisEpidmatoAnthigieinis TroposPerikopisEpidmatoAnthigieinis { get; set; } =
        AstheneiaTroposPerikopisEpidmatoAnthigieinis.Aytonomo;

    public List<SelectedDayDto> EpilegmenesImeresAstheneias { get; set; } = new();

    public DedomenaFormasAstheneiasDto(AstheneiaTroposPerikopisImeromisthiou troposPerikopisImeromisthiou)
    {
        TroposPerikopisImeromisthiou = troposPerikopisImeromisthiou;
        StoicheiaMisthodosiasAstheneias = new List<YpologismenoStoicheioMisthodosiasExtendedDto>();
        EidikiFormaYpologismou = EidikiFormaYpologismou.Astheneies;
    }

    public AstheneiaTroposPerikopisImeromisthiou TroposPerikopisImeromisthiou { get; set; }

    public int ProigoumenesAstheneiesEtous { get; set; }

    public int ImeresAstheneias { get; set; }

    public int ImeresMeMeiosi { get; set; }

    /// <summary>
    /// Derived and not stored: ImeresAstheneias 10 and ImeresMeMeiosi 3 give 7. Nothing clamps the
    /// result, so it goes negative if ImeresMeMeiosi is the larger value.
    /// </summary>
    public int ImeresXorisMeiosi => ImeresAstheneias - ImeresMeMeiosi;
    public int ErgasimaSavvata { get; set; }

    /// <summary>  Περιγραφή Asfalisi_Grid έπειδή είμαστε σε μήνα _RROH_ΗΜΕΡΕΣ_ΑΣΘΕΙΑΣ - RROH_ΜΕΙΩΜΕΝΕΣ_ΗΜΕΡΕΣ_ΑΣΘΕΙΑΣ (ΚΑΙ ΟΧΙ ΤΟ FIXED 22)_ΚΑΙ_ΚΑΘΑΡΕΣ_ΑΠΟΔΟΧΕΣ_ΣΤΗΝ_ΑΣΘΕΝΕΙΑ/22*ΑΣ_ΗΜΕΡΕΣ </summary>
    public int YpologismenesImeresAsfalisisMina { get; set; }

    /// <summary>  Περιγραφή Asfalisi_Grid έπειδή είμαστε σε μήνα _RROH_ΗΜΕΡΕΣ_ΑΣΘΕΙΑΣ - RROH_ΜΕΙΩΜΕΝΕΣ_ΗΜΕΡΕΣ_ΑΣΘΕΙΑΣ (ΚΑΙ ΟΧΙ ΤΟ FIXED 22)_ΚΑΙ_ΚΑΘΑΡΕΣ_ΑΠΟΔΟΧΕΣ_ΣΤΗΝ_ΑΣΘΕΝΕΙΑ/22*ΑΣ_ΗΜΕΡΕΣ </summary>
    public int ImeresAsfalisisAstheneias { get; set; }

    /// <summary> INPUT </summary>
    public bool ImeresAsfalisisAstheneiasModifiedbByUser { get; set; }


    //ΜΕ & ΧΩΡΙΣ ΕΠΙΔΟΤΗΣΗ
    public int ImeresMeEpidotisi { get; set; }

    public int ImeresXorisEpidotisi { get; set; }
    public decimal PosoEpidotisisIka { get; set; }

    /// <summary>
    /// A null list yields zero; rows with Poso 300 and 150 give 450.
    /// </summary>
    public decimal PosoApodoxonAsthenias => StoicheiaMisthodosiasAstheneias?.Sum(x => x.Poso) ?? decimal.Zero;


    public List<YpologismenoStoicheioMisthodosiasExtendedDto> StoicheiaMisthodosiasAstheneias { get; set; }
    /// <summary>
    /// Unlike StoicheiaMisthodosiasAstheneias, the constructor does not create this list, so it
    /// starts null.
    /// </summary>
    public List<YpologismenoStoicheioMisthodosiasExtendedDto> StoicheiaMisthodosiasMeMeiomenoImeromisthio { get; set; }
}

/*
 * Individual kinds of criterion in the scoring system, with no display attributes, so any label
 * must come from elsewhere.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DataModel
{
    public enum MoriodotisiSistimaKritirioTypos
    {
        Allo = 0,
        /// <summary>
        /// Values 1 to 13 cover degrees, postgraduate titles, doctorates, training, languages and
        /// certificates, with separate members for related and unrelated titles.
        /// </summary>
        TritovathmiaEkpedeusiVasikoTitlo = 1,
        TritovathmiaEkpedeusiDeutereuonTitlo = 2,
        MetaptixiakoToulaxistonEnosEtousSinafes = 3,
        EniaioKaiAdiaspastoTitloSpoudon = 4,
        MetaptixiakoToulaxistonEnosEtousMiSinafes = 5,
        EpipleonMetaptixiakoToulaxistonEnosEtous = 6,
        ESDDA = 7,
        DidaktorikoSinafes = 8,
        DidaktorikoMiSinafes = 9,
        EpipleonDidaktoriko = 10,
        EpimorfosiTeleutaiaDekaetias = 11,
        PistopoiimeniGlossomatheia = 12,
        PistopoiitikoDioikitikisEparkeiasArthro85 = 13,

        /// <summary>
        /// Experience criteria start at 20, so 14 to 19 have no member; 22 and 23 split duty
        /// experience at 120 months.
        /// </summary>
        EmpeiriaPragmatikisYpiresiasStoDimosio = 20,
        EmpeiriaAnagnorismenisProipiresiasEktosDimosiou = 21,
        EmpeiriAskisisKathikontosEuthinisMexri120Mines = 22,
        EmpeiriAskisisKathikontosEuthinisPanoApo120Mines = 23

    }
}

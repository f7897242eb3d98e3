
/*
 * Document display options; values start at 1, so default 0 matches none.
 */
namespace FenraRo.AnthropinoDynamiko.FrontEnd.ProsopikoApp.ViewModels;

public enum EggrafaViewOptions : int
{ 
    SynopsiEggrafwn = 1,
    TopEggrafa = 2,
    MonoKoumpi = 3
}

/*
 * Status codes 0 to 3 plus 9; Unknown is 0 and so is the default value.
 */
namespace FenraRo.Finance.GenikhLogistikh.Core.Enums;

/// <summary>
/// Καταστάσεις Άρθρου 
/// </summary>
public enum KatastasiArthrou
{
    Unknown =0,
    Prosorino =1,
    Metavlithen=2,
    Oristiko=3,
    Ekkremei =9
}

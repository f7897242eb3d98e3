/*
 * Four int properties, paired as Lepta and Deuterolepta for YpoloipomenosXronos and TrexonXronos,
 * with no bounds set here.
 */
namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

public interface IYpologismosProgressDto
{
    int YpoloipomenosXronosLepta { get; set; }
    int YpoloipomenosXronosDeuterolepta { get; set; }
    int TrexonXronosLepta { get; set; }
    int TrexonXronosDeuterolepta { get; set; }
}

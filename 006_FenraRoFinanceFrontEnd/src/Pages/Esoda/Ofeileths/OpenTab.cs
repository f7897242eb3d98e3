/*
 * Holds a section id and a title for a tab.
 */
namespace FenraRo.Finance.FrontEnd.Pages.Esoda.Ofeileths;

public class OpenTab
{
    public int SectionId { get; set; }
    public string Title { get; set; }
}

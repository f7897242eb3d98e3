namespace FenraRo.Finance.FrontEnd.Services;

/// <summary>
/// UI service of the header; the header asks for it but calls none of its members yet.
/// </summary>
public class TaldevelUiService
{
}

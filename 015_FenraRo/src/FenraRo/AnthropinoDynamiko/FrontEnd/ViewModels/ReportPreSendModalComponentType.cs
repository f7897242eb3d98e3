namespace FenraRo.AnthropinoDynamiko.FrontEnd.ViewModels;

/// <summary>
/// The modal that asks for a value before a report is sent.
/// </summary>
public enum ReportPreSendModalComponentType
{
    YearSelect,
    DateAndTimeSelect,
    DateOnlySelect,
    EchontasYpopsinTextAdd,
    OpenCustomModal,
    AitiseisAdeionListRequest,
    OraHmeraForm
}

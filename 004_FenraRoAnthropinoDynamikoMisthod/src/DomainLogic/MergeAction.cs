namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    /// <summary>
    /// Whether a merge carries a related record, or a counted group of records, over to the
    /// surviving employee.
    /// </summary>
    public enum MergeAction
    {
        NoAction = 0,
        Keep = 1
    }
}

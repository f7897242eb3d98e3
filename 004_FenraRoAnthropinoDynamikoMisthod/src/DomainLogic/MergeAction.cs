namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
    /// <summary>
    /// Whether a merge carries a related record, or a counted group of records, over to the
    /// surviving employee.
    /// </summary>
    public enum MergeAction
    {
        NoAction = 0,
        Keep = 1,
        MergeWithSelected = 2,
        Move = 3,
        Upgrade = 4,
        Remove = 5,
        UseNew = 6
    }
}

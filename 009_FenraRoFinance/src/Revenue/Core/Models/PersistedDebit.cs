namespace FenraRo.Finance.Revenue.Core.Models;

/// <summary>
/// A charge as kept for online payment, with the reference it is paid by.
/// </summary>
public class PersistedDebit
{}

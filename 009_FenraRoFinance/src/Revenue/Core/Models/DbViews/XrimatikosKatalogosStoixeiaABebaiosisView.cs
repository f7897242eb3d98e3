namespace FenraRo.Finance.Revenue.Core.Models.DbViews;

/// <summary>
/// Certification details of a debt register.
/// </summary>
public class XrimatikosKatalogosStoixeiaABebaiosisView
{}

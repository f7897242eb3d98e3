/*
 * Entity mapping the ConnectedApps table; apart from the EfarmogiID column rename, property names
 * match column names.
 */
using System.ComponentModel.DataAnnotations.Schema;

using System.ComponentModel.DataAnnotations;

namespace FenraRo.Finance.Core.Models;

[Table("ConnectedApps")]
public class ConnectedApp
{
    /// <summary>
    /// No Key attribute here; EF Core treats a property named Id as the key by convention.
    /// </summary>
    public int Id { get; set; }
    public string AppTag { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    [Column("EfarmogiID")]
    public int? EfarmogiId { get; set; }
    public string Url { get; set; }
    public string CanDeleteRelativeUri { get; set; }
    public string MppRemittanceInfoKeys { get; set; }
    public bool? HasOfeiletes { get; set; }
    public bool? CanDeleteDefaultValue { get; set; }
    public System.Guid? WebhookSubscriptionId { get; set; }
}

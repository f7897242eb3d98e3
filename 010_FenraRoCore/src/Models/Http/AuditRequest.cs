/*
 * Request model that records user name, display name, machine name, IP, transaction id and an
 * optional transaction date.
 */
using System;

namespace FenraRo.Core.Models.Http;

public class AuditRequest : Request
{
    public string UserName { get; set; }
    public string DisplayName { get; set; }
    public string MachineName { get; set; }
    public string IP { get; set; }
    public string TransactionId { get; set; }
    public DateTime? TransactionDate { get; set; }
}

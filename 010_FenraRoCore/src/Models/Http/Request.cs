/*
 * Empty base class for request models; AuditRequest derives from it.
 */
namespace FenraRo.Core.Models.Http;

public class Request
{
}

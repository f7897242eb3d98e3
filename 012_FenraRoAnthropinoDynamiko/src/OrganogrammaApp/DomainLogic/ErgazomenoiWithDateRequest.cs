/*
 * Several employee ids and one date; the list starts empty, not null.
 */
namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

public class ErgazomenoiWithDateRequest
{
    public List<int> ErgazomenoiIds { get; set; } = new();
    public DateTime OnDate { get; set; }
}

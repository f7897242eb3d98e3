/*
 * Adds no members to ErgazomenosMeThesiBaseDto; it is only a separately named type.
 */
namespace FenraRo.AnthropinoDynamiko.OrganogrammaApp.DomainLogic;

public class ErgazomenosMeThesiDto : ErgazomenosMeThesiBaseDto
{
}

/*
 * Pairs an employee id with one date, both non-nullable, so an unset instance holds 0 and
 * DateTime.MinValue.
 */
using System;

namespace FenraRo.AnthropinoDynamiko.ProsopikoApp.DomainLogic;

public class ErgazomenosWithDateRequest
{
	public int ErgazomenosId { get; set; }
	public DateTime ImerominiaPouAfora { get; set; }
}

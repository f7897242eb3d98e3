/*
 * PerigrafiDto holds a Perigrafi; IdPerigrafiDto<T> adds an Id of any type.
 */
namespace FenraRo.Finance.Core.Abstractions;

public class PerigrafiDto
{
    public string? Perigrafi { get; set; }
}

public class IdPerigrafiDto<T> : PerigrafiDto
{
    public T? Id { get; set; }
}

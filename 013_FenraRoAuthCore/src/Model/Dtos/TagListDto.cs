/*
 * List row of a tag with the same fields and default as TagDetailDto.
 */
namespace FenraRo.Auth.Core.Model.Dtos;

public class TagListDto : AuditedEntityDto
{
    public int Id { get; set; }

    public string Perigrafi { get; set; }

    public string SintomiPerigrafi { get; set; }
    public bool IsApplicationDefined { get; set; } = false;
}

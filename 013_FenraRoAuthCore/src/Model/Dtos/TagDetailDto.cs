/*
 * Tag detail built on AuditedEntityDto, with two text fields and an IsApplicationDefined flag that
 * defaults to false.
 */
using System.ComponentModel.DataAnnotations;

namespace FenraRo.Auth.Core.Model.Dtos;

public class TagDetailDto : AuditedEntityDto
{
    public int Id { get; set; }

    public string Perigrafi { get; set; }

    public string SintomiPerigrafi { get; set; }


    public bool IsApplicationDefined { get; set; } = false;
}

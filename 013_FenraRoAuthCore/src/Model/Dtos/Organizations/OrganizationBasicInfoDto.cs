/*
 * Carries an organization's contact details and tax number, together with the members it inherits
 * from AuditedEntityDto.
 */
using FenraRo.Auth.Core.Model.Dtos;

namespace FenraRo.Auth.Core.Model.Dtos.Organizations;

public class OrganizationBasicInfoDto : AuditedEntityDto
{
    public int Id { get; set; }
    public string FullName { get; set; }
    public string Email { get; set; }
    public string Address { get; set; }
    public string City { get; set; }
    public string PostalCode { get; set; }
    public string PhoneNumber { get; set; }
    public string FaxNumber { get; set; }
    public string Tin { get; set; }

    //Unique id στο οργανόγραμμα
    public int? OrganogrammaErgodotisId { get; set; }

    /// <summary>
    /// The parameterless constructor sets nothing, so every property starts at its default and
    /// OrganogrammaErgodotisId starts as null.
    /// </summary>
    public OrganizationBasicInfoDto()
    {
    }
}

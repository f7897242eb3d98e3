/*
 * User record with list and single-item Response wrappers. Their constructors create an empty list
 * and an empty XristisDto, so neither starts null.
 */
using System;
using System.Collections.Generic;

namespace FenraRo.Finance.Core.Abstractions.Xristes;

public class XristisDto
{
    public XristisDto()
    {
        // Ypalilos is not null even when YpalilosId is null, because an empty entry is created
        // here.
        this.Ypalilos = new FenraRo.Finance.Core.Abstractions.Ypaliloi.YpalilosResponceEntry();
    }

    public int Id { get; set; }
    public string Onoma { get; set; }
    public string Eponymo { get; set; }
    /// <summary>
    /// Trimming the joined names means Onoma "A" with a null Eponymo gives "A", and both null give
    /// an empty string.
    /// </summary>
    public string FullName => (Onoma + " " + Eponymo).Trim();
    public string Username { get; set; }
    public string? Email { get; set; }
    public string AppRole { get; set; }
    public DateTime? LastSignin { get; set; }
    public int? YpalilosId { get; set; }
    public bool? IsAnenergos { get; set; }



    public string? AuthUserName { get; set; }

    public string? Scope { get; set; }

    /// <summary>
    /// YpalilosId if exists
    /// </summary>
    public Ypaliloi.YpalilosResponceEntry Ypalilos { get; set; }

}

public class XristisListResponse : FenraRo.Core.Models.Http.Response
{
    public XristisListResponse()
    {
        Dtos = new List<XristisDto>();
    }

    public IList<XristisDto> Dtos { get; set; }
}

public class XristisResponse : FenraRo.Core.Models.Http.Response
{
    public XristisResponse()
    {
        Dto = new XristisDto();
    }

    public XristisDto Dto { get; set; }
}

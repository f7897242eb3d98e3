/*
 * Defines a base record with Onoma, Scholia, KodikosOikonomikis and Energo. It adds a variant that
 * carries a collection of SymvasiParametroiYpologismouMisthodosiasDto, a list variant with its own
 * equality, and a plain Id-and-Perigrafi pair.
 */
using FenraRo.AnthropinoDynamiko.DomainLogic;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic;

[EntityType("OmadaYpologismouMisthodosias")]
public class OmadaYpologismouMisthodosiasBaseDto : EntityDto<int>
{
	public string Onoma { get; set; }
    public string Scholia { get; set; }
    public string KodikosOikonomikis { get; set; }
    public bool Energo { get; set; }

}

public class OmadaYpologismouMisthodosiasDto : OmadaYpologismouMisthodosiasBaseDto
{


	public ICollection<SymvasiParametroiYpologismouMisthodosiasDto> SymvasiParametroiYpologismouMisthodosiasDtos { get; set; }
}

public class OmadaYpologismouMisthodosiasListDto : OmadaYpologismouMisthodosiasBaseDto
{
    public override bool Equals(object obj)
    {
        OmadaYpologismouMisthodosiasBaseDto dto = obj as OmadaYpologismouMisthodosiasBaseDto;
        if (dto != null)
        {
            // When both Ids are positive, only the Ids are compared. Otherwise KodikosOikonomikis
            // and Onoma must both match, so Ids 0 and 7 with the same code and name are equal.
            if (dto.Id > 0 && Id > 0) return (dto.Id == Id);
            else return (dto.KodikosOikonomikis == KodikosOikonomikis && dto.Onoma == Onoma);
        }
        return false;
    }
	public override int GetHashCode()
	{
		// Joins KodikosOikonomikis and Onoma with an underscore, so "A1" and "Group" give
		// "A1_Group". A null part concatenates as an empty string.
		return (KodikosOikonomikis + "_" + Onoma).GetHashCode();
	}
}

public class OmadaYpologismouMisthodosiasPlainDto
{
    public int Id { get; set; }
    public string Perigrafi { get; set; }
}

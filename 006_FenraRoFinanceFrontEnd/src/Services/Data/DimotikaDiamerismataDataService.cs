/*
 * Stores a DimotikoDiamerismaDto list in memory. Set copies its input, or stores null for null
 * input. Get returns a fresh copy, or null after Set(null).
 */
using FenraRo.Finance.Core.Abstractions.DimotikaDiamerismata;
using System.Collections.Generic;
using System.Linq;

namespace FenraRo.Finance.FrontEnd.Services.Data;

public class DimotikaDiamerismataDataService
{
	ICollection<DimotikoDiamerismaDto> Items { get; set; } = new List<DimotikoDiamerismaDto>();

	public ICollection<DimotikoDiamerismaDto> Get()
	{
		return this.Items?.ToList();
	}

	public ICollection<DimotikoDiamerismaDto> Set(ICollection<DimotikoDiamerismaDto> data)
	{
		this.Items = (data == null) ? null : data.ToList();
		return this.Items;
	}
}

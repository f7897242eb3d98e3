/*
 * Groups a KiriaKartela entry with a list of ErgazomenosMisthodosiaSnapshotDto. UniqueId gets a
 * fresh Guid per instance unless a caller or deserializer overwrites it.
 */
using FenraRo.AnthropinoDynamiko.MisthodosiaApp.DataModel;
using System;
using System.Collections.Generic;

namespace FenraRo.AnthropinoDynamiko.MisthodosiaApp.DomainLogic
{
	public class MergeErgazomenosListDto
	{
		public Guid UniqueId { get; set; } = System.Guid.NewGuid();
		public int KiriaKartelaErgazomenosId { get; set; }
		public ErgazomenosMisthodosiaSnapshotDto KiriaKartelaErgazomenou { get; set; }
		public List<ErgazomenosMisthodosiaSnapshotDto> Ergazomenoi { get; set; }
	}
}

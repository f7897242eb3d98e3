/*
 * Adds no members; everything comes from TriplotipoEggrafiInfoDto.
 */
using FenraRo.Finance.Core.Abstractions.Triplotipa;
using System.Data.SqlTypes;

namespace FenraRo.Finance.Revenue.Core.Models;
public class TriplotipoEggrafiInfo : TriplotipoEggrafiInfoDto
{
}

/*
 * Builds typed SQL Server parameters from user-set property filters by matching each filter's
 * property name against a list of available filter definitions. AddSqlParameters and
 * GetSqlParameters resolve definitions the same way and pass value conversion to GetSqlParameter.
 * Filters with no matching definition are skipped without error. GetSqlQueryWithParams then
 * appends the parameters to query text as named arguments and renames each parameter to match that
 * text.
 */
using FenraRo.Finance.Core.Abstractions.Generic.Dtos;
using FenraRo.Finance.Core.Abstractions.Subset;
using Microsoft.Data.SqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace FenraRo.Finance.Core.Extensions
{
    public static class DynamicFiltersExtensions
    {
        /// <summary>
        /// Appends the matched parameters straight into an existing collection, in the order of
        /// settedFilters.
        /// </summary>
        public static void AddSqlParameters(this SqlParameterCollection parameters, List<PropertyFilter> settedFilters, IList<FilterCriteriaDto> allAvailableFilters)
        {
            foreach (var filter in settedFilters)
            {
                // Names are compared with ==, so matching is case-sensitive, and only the first
                // definition with a given name is used.
                var foundfilter = allAvailableFilters.FirstOrDefault(x => x.Name == filter.PropertyName);

                if (foundfilter != null)
                {
                    SqlParameter parameter = GetSqlParameter(foundfilter, filter.Filter);
                    parameters.Add(parameter);
                }
            }
        }

        public static SqlParameter[] GetSqlParameters(List<PropertyFilter> settedFilters, IList<FilterCriteriaDto> allAvailableFilters)
        {
            // Sized to all set filters, but only matched ones fill slots from the front, so the
            // array is trimmed to the filled slots before it is returned.
            SqlParameter[] dynamicFilterparamters = new SqlParameter[settedFilters.Count];
            // Counts matched filters and doubles as the next free slot in the array.
            int i = 0;
            foreach (var filter in settedFilters)
            {
                var foundfilter = allAvailableFilters.FirstOrDefault(x => x.Name == filter.PropertyName);

                if (foundfilter != null)
                {
                    SqlParameter parameter = GetSqlParameter(foundfilter, filter.Filter);
                    dynamicFilterparamters[i] = parameter;
                    i++;
                }
            }

            return dynamicFilterparamters.Take(i).ToArray();
        }


        public static SqlParameter GetSqlParameter(FilterCriteriaDto filter, object value)
        {
            SqlParameter param = new SqlParameter();
            param.ParameterName = filter.SqlParameterName;

            // The type is lower-cased before matching, so "Int" and "INT" both take the int
            // branch.
            switch (filter.Type.ToLower())
            {
                case "bool":
                    param.SqlDbType = SqlDbType.Bit;
                    bool returnVal;
                    // Text such as "true" or "False" parses directly; otherwise only the exact
                    // text "1" yields true, so "0", "yes" or "" all give false.
                    if (!bool.TryParse(value.ToString(), out returnVal))
                    {
                        if (value.ToString() == "1")
                        {
                            returnVal = true;
                        }
                        else
                        {
                            returnVal = false;
                        }
                    }

                    param.Value = returnVal;
                    break;
                case "int":
                    param.SqlDbType = SqlDbType.Int;
                    // int.Parse throws FormatException on non-numeric text and OverflowException
                    // out of range; for example, "3000000000" overflows int. The long, guid, short
                    // and datetime branches parse the same way.
                    param.Value = int.Parse(value.ToString());
                    break;
                case "long":
                    param.SqlDbType = SqlDbType.BigInt;
                    param.Value = long.Parse(value.ToString());
                    break;
                case "guid":
                    param.SqlDbType = SqlDbType.UniqueIdentifier;
                    param.Value = Guid.Parse(value.ToString());
                    break;
                case "short":
                    param.SqlDbType = SqlDbType.SmallInt;
                    param.Value = short.Parse(value.ToString());
                    break;
                case "datetime":
                    param.SqlDbType = SqlDbType.DateTime;
                    param.Value = DateTime.Parse(value.ToString());
                    break;
                case "string":
                case "list<int>":
                case "list<long>":
                // List types and any unrecognised type fall through to here; pipe-separated values
                // become comma-separated, so "1|2|3" is sent as "1,2,3".
                default:
                    param.SqlDbType = SqlDbType.VarChar;
                    param.Value = value.ToString().Replace("|", ",");
                    break;
            }

            return param;
        }

        public static string GetSqlQueryWithParams(string inQueryText, SqlParameter[] parameters)
        {
            string presetQueryTextOrigina = inQueryText;
            int i = 0;
            foreach (var sqlParameter in parameters)
            {
                // For text "EXEC dbo.X" with parameters Status and Id, the result is "EXEC dbo.X
                // @Status=@p0 ,@Id=@p1".
                string generatedParameterName = $"p{i}";
                presetQueryTextOrigina += i == 0 ? " " : " ,";
                presetQueryTextOrigina += "@" + sqlParameter.ParameterName + "=" + "@" + generatedParameterName;
                // Renames the caller's parameter object in place, so the parameters now carry the
                // p-names that the generated text refers to.
                sqlParameter.ParameterName = generatedParameterName;

                i++;
            }

            return presetQueryTextOrigina;
        }
    }
}

/*
 * Registry from each TiposEggrafou value to a ReportMapping holding the ReportDatasourceAttribute
 * and DataSet type. Discover scans an assembly's public types and calls Map for each attribute
 * found; GetDataset and GetMapping then look up the value, returning null when it was never
 * mapped. GetDataset builds a fresh DataSet per call.
 */
using FenraRo.Finance.Core.Abstractions.Printing;
using System;
using System.Collections.Generic;
using System.Reflection;

namespace FenraRo.Finance.Core.Printing
{
    public class ReportMapper
    {
        private Dictionary<TiposEggrafou, ReportMapping> dict = new();

        public T GetDataset<T>(TiposEggrafou tiposEggrafou) where T : System.Data.DataSet
        {
            if (!dict.ContainsKey(tiposEggrafou))
                return null;

            // Activator needs a public parameterless constructor; if the mapped type is not a T,
            // the as cast gives null.
            return Activator.CreateInstance(dict[tiposEggrafou].DatasetType) as T;
        }

        public System.Data.DataSet GetDataset(TiposEggrafou tiposEggrafou)
        {
            if (!dict.ContainsKey(tiposEggrafou))
                return null;

            return Activator.CreateInstance(dict[tiposEggrafou].DatasetType) as System.Data.DataSet;
        }

        public ReportMapping GetMapping(TiposEggrafou tiposEggrafou)
        {
            if (dict.ContainsKey(tiposEggrafou))
                return dict[tiposEggrafou];

            return null;
        }

        public void Map(ReportDatasourceAttribute attr, Type dsType)
        {
            // The first attribute for a value is kept and later calls only replace DatasetType:
            // mapping type A then B to one value leaves A's attribute with B's type.
            if(!dict.ContainsKey(attr.TiposEggrafou))
                dict.Add(attr.TiposEggrafou, new ReportMapping() { Attribute = attr});

            dict[attr.TiposEggrafou].DatasetType = dsType;
        }

        public void Discover(Assembly assembly)
        {
            var types = assembly.GetExportedTypes();

            foreach (var tt in types)
            {
                if (typeof(System.Data.DataSet).IsAssignableFrom(tt))
                {
                    var attr = tt.GetCustomAttributes<ReportDatasourceAttribute>();

                    foreach (var attribute in attr)
                    {
                        Map(attribute, tt);
                    }
                }
            }
        }
    }

    public class ReportMapping
    {
        public ReportDatasourceAttribute Attribute { get; set; }
        public Type DatasetType { get; set; }
    }
}

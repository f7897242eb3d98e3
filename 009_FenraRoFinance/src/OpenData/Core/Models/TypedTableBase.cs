/*
 * A generic DataTable subclass that adds only a default constructor and a serialization
 * constructor passing straight to DataTable's.
 */
using System.Data;
using System.Runtime.Serialization;

namespace FenraRo.Finance.OpenData.Core.Models;


/// <summary>
/// TypedTableBase
/// </summary>
public class TypedTableBase<T> : DataTable
{
    public TypedTableBase() { }
    public TypedTableBase(SerializationInfo info, StreamingContext context) : base(info, context)
    {
    }
}

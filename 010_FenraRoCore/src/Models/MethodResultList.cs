/*
 * MethodResult that also returns a list in Data, which is null until assigned.
 */
using System.Collections.Generic;

namespace FenraRo.Core.Models;

public class MethodResultList<T> : MethodResult
{
    public List<T> Data { get; set; }
}

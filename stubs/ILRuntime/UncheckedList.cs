// Stands in for ILRuntime's UncheckedList (ILRuntime.Other), which the bindings' Release alias
// AutoList names.
using System.Collections.Generic;

namespace ILRuntime.Other
{
    public class UncheckedList<T> : List<T>
    {
    }
}

// Stands in for ILRuntime's CrossBindingAdaptorType (ILRuntime.Runtime.Enviorment): a CLR object
// that wraps a script instance.
using ILRuntime.Runtime.Intepreter;

namespace ILRuntime.Runtime.Enviorment
{
    public interface CrossBindingAdaptorType
    {
        ILTypeInstance ILInstance { get; }
    }
}

// Stands in for ILRuntime's type system (ILRuntime.CLR.TypeSystem): the names src/MyDllType.cs and
// CLRBindings.cs use.
namespace ILRuntime.CLR.TypeSystem
{
    public interface IType
    {
    }

    public class ILType : IType
    {
    }

    public class CLRType : IType
    {
    }
}

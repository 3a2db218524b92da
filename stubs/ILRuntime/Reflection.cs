// Stands in for the ILRuntime.Reflection namespace, which the bindings only name in usings.
namespace ILRuntime.Reflection
{
    internal class ReflectionPlaceholder
    {
    }
}

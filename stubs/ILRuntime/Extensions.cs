// Stands in for ILRuntime's ILRuntime.CLR.Utils.Extensions: the type checks the CLR bindings use.
using System;
using System.Linq;
using System.Reflection;

namespace ILRuntime.CLR.Utils
{
    public static class Extensions
    {
        // The stack holds bools, enums and small integers as int; this turns them back into the CLR type.
        public static object CheckCLRTypes(this Type type, object obj)
        {
            if (!(obj is int value) || type == typeof(int))
            {
                return obj;
            }
            if (type == typeof(bool))
            {
                return value != 0;
            }
            if (type.IsEnum)
            {
                return Enum.ToObject(type, value);
            }
            if (type == typeof(short))
            {
                return unchecked((short)value);
            }
            if (type == typeof(byte))
            {
                return unchecked((byte)value);
            }
            if (type == typeof(sbyte))
            {
                return unchecked((sbyte)value);
            }
            if (type == typeof(ushort))
            {
                return unchecked((ushort)value);
            }
            if (type == typeof(char))
            {
                return unchecked((char)value);
            }
            if (type == typeof(uint))
            {
                return unchecked((uint)value);
            }
            return obj;
        }

        // True for a generic method definition that, made with genericArguments, has exactly that
        // return type and those parameter types.
        public static bool MatchGenericParameters(this MethodInfo m, Type[] genericArguments, Type returnType, params Type[] parameters)
        {
            if (!m.IsGenericMethodDefinition || m.GetGenericArguments().Length != genericArguments.Length)
            {
                return false;
            }
            MethodInfo made;
            try
            {
                made = m.MakeGenericMethod(genericArguments);
            }
            catch (ArgumentException)
            {
                // The arguments break the method's constraints.
                return false;
            }
            return made.ReturnType == returnType && made.CheckMethodParams(parameters);
        }

        public static bool CheckMethodParams(this MethodInfo m, Type[] args)
        {
            return m.GetParameters().Select(p => p.ParameterType).SequenceEqual(args);
        }
    }
}

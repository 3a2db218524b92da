/*
 * Registers interpreter redirections for Efloat's two implicit conversions, one to float and one
 * from float, picked from its declared non-generic public methods.
 */
using System;
using System.Linq;
using System.Reflection;

using ILRuntime.CLR.Utils;

namespace ILRuntime.Runtime.Generated
{
    internal unsafe partial class Efloat_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type type = typeof(Efloat);
            MethodInfo[] methods = type.GetMethods(flag).Where(t => !t.IsGenericMethod).ToArray();

            Type[] args = new Type[] { typeof(Efloat) };
            // Both overloads are named op_Implicit, so the return type separates them. Single
            // throws unless exactly one matches.
            method = methods.Where(t => t.Name.Equals("op_Implicit") && t.ReturnType == typeof(float) && t.CheckMethodParams(args)).Single();
            app.RegisterCLRMethodRedirection(method, op_Implicit_0);

            args = new Type[] { typeof(float) };
            method = methods.Where(t => t.Name.Equals("op_Implicit") && t.ReturnType == typeof(Efloat) && t.CheckMethodParams(args)).Single();
            app.RegisterCLRMethodRedirection(method, op_Implicit_1);
        }
    }
}

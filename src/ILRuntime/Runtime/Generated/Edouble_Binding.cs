/*
 * Registers interpreter redirections for Edouble's two implicit conversions, one to double and one
 * from double, picked from its declared non-generic public methods.
 */
using System;
using System.Linq;
using System.Reflection;

using ILRuntime.CLR.Utils;

namespace ILRuntime.Runtime.Generated
{
    internal unsafe partial class Edouble_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type type = typeof(Edouble);
            MethodInfo[] methods = type.GetMethods(flag).Where(t => !t.IsGenericMethod).ToArray();

            Type[] args = new Type[] { typeof(Edouble) };
            // Both conversions are named op_Implicit, so the return type is what tells them apart.
            // Single throws if zero or several methods match.
            method = methods.Where(t => t.Name.Equals("op_Implicit") && t.ReturnType == typeof(double) && t.CheckMethodParams(args)).Single();
            app.RegisterCLRMethodRedirection(method, op_Implicit_0);

            args = new Type[] { typeof(double) };
            method = methods.Where(t => t.Name.Equals("op_Implicit") && t.ReturnType == typeof(Edouble) && t.CheckMethodParams(args)).Single();
            app.RegisterCLRMethodRedirection(method, op_Implicit_1);
        }
    }
}

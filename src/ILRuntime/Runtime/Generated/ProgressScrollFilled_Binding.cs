/*
 * Registers a native redirection for ProgressScrollFilled.Fresh(float, string, string), sending
 * interpreted calls to that exact overload to the Fresh_0 handler of this partial class.
 */
using System;
using System.Reflection;

namespace ILRuntime.Runtime.Generated
{
    unsafe partial class ProgressScrollFilled_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            var flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type[] args;
            Type type = typeof(ProgressScrollFilled);

            args = new Type[] { typeof(float), typeof(string), typeof(string) };
            method = type.GetMethod("Fresh", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, Fresh_0);
        }
    }
}

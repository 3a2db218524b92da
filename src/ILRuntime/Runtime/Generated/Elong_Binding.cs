/*
 * Registers interpreter redirections for Elong's implicit conversions to and from long and for its
 * equality operator. It also registers an array factory so interpreted code can create typed Elong
 * arrays.
 */
using System;
using System.Linq;
using System.Reflection;

using ILRuntime.CLR.Utils;

namespace ILRuntime.Runtime.Generated
{
    internal unsafe partial class Elong_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type type = typeof(Elong);
            MethodInfo[] methods = type.GetMethods(flag).Where(t => !t.IsGenericMethod).ToArray();

            Type[] args = new Type[] { typeof(Elong) };
            // The two op_Implicit overloads are told apart by return type. Single throws if none
            // or more than one matches.
            method = methods.Where(t => t.Name.Equals("op_Implicit") && t.ReturnType == typeof(long) && t.CheckMethodParams(args)).Single();
            app.RegisterCLRMethodRedirection(method, op_Implicit_0);

            args = new Type[] { typeof(long) };
            method = methods.Where(t => t.Name.Equals("op_Implicit") && t.ReturnType == typeof(Elong) && t.CheckMethodParams(args)).Single();
            app.RegisterCLRMethodRedirection(method, op_Implicit_1);

            args = new Type[] { typeof(Elong), typeof(Elong) };
            // op_Equality is not overloaded by return type, so an exact lookup on (Elong, Elong)
            // is enough.
            method = type.GetMethod("op_Equality", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, op_Equality_2);

            // Array creation for Elong from interpreted code goes through this factory, e.g. a
            // size of 4 yields new Elong[4].
            app.RegisterCLRCreateArrayInstance(type, size => new Elong[size]);
        }
    }
}

using System;
using System.Collections.Generic;
using System.Reflection;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Enviorment;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;
using ILRuntime.Reflection;
using ILRuntime.CLR.Utils;

#if DEBUG && !DISABLE_ILRUNTIME_DEBUG
using AutoList = System.Collections.Generic.List<object>;
#else
using AutoList = ILRuntime.Other.UncheckedList<object>;
#endif
namespace ILRuntime.Runtime.Generated
{
    unsafe partial class TextButton_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            BindingFlags flag = System.Reflection.BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance | BindingFlags.DeclaredOnly;
            MethodBase method;
            FieldInfo field;
            Type[] args;
            Type type = typeof(TextButton);
            args = new Type[]{typeof(System.Boolean), typeof(TextButton.ColorText)};
            method = type.GetMethod("SetEnabled", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, SetEnabled_0);
            field = type.GetField("TextBtn", flag);
            app.RegisterCLRFieldGetter(field, get_TextBtn_0);
            app.RegisterCLRFieldSetter(field, set_TextBtn_0);


        }



        static object get_TextBtn_0(ref object o)
        {
            return ((TextButton)o).TextBtn;
        }
        static void set_TextBtn_0(ref object o, object v)
        {
            ((TextButton)o).TextBtn = (UnityEngine.UI.Text)v;
        }
    }
}

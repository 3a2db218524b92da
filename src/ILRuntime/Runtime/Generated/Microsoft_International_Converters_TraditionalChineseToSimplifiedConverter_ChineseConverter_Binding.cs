/*
 * Lets interpreted script code call ChineseConverter.Convert as native code. Register looks up the
 * static Convert(string, ChineseConversionDirection) overload by reflection and hands Convert_0 to
 * the app domain, so later script calls to that overload go straight into Convert_0 instead of
 * through reflection. Convert_0 reads both arguments off the interpreter stack, calls the real
 * method and writes the string result back.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ILRuntime.Runtime.Generated
{
    unsafe class Microsoft_International_Converters_TraditionalChineseToSimplifiedConverter_ChineseConverter_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            // DeclaredOnly limits the lookup to members declared on ChineseConverter itself, so an
            // inherited method with the same name and signature is not picked up.
            var flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type[] args;
            Type type = typeof(Microsoft.International.Converters.TraditionalChineseToSimplifiedConverter.ChineseConverter);

            // The parameter-type array selects the exact overload, so its order must match the
            // declared parameter order: string, then direction.
            args = new Type[] { typeof(System.String), typeof(Microsoft.International.Converters.TraditionalChineseToSimplifiedConverter.ChineseConversionDirection) };
            method = type.GetMethod("Convert", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, Convert_0);
        }

        static ILRuntime.Runtime.Stack.StackObject* Convert_0(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            // The two arguments fill the two slots below esp, and the return value goes into the
            // lower one, where text sat, so the call replaces two slots with one.
            ILRuntime.Runtime.Stack.StackObject* ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 2);

            // Arguments are read from the top down, so the last parameter comes first: direction
            // at esp-1, then text at esp-2. Each slot is freed as soon as its value has been
            // copied out.
            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            Microsoft.International.Converters.TraditionalChineseToSimplifiedConverter.ChineseConversionDirection direction = (Microsoft.International.Converters.TraditionalChineseToSimplifiedConverter.ChineseConversionDirection)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(Microsoft.International.Converters.TraditionalChineseToSimplifiedConverter.ChineseConversionDirection), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 2);
            System.String text = (System.String)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(System.String), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result = Microsoft.International.Converters.TraditionalChineseToSimplifiedConverter.ChineseConverter.Convert(text, direction);
            return ILRuntime.Runtime.Intepreter.ILIntepreter.PushObject(ret, __mStack, result);
        }
    }
}

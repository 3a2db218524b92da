/*
 * Binds static NetUtils helpers for interpreted code. Register resolves each overload by its exact
 * parameter types and maps it to a handler. DecryptBytesCSharpToCSharp_0, ReadUTF_1 and
 * ReadArraySizeByte_2 each pop their arguments from the interpreter stack in reverse order and
 * free each slot. Each then calls the NetUtils method and pushes the result into the slot the
 * first argument occupied.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ILRuntime.Runtime.Generated
{
    unsafe partial class NetUtils_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            var flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type[] args;
            Type type = typeof(NetUtils);

            args = new Type[] { typeof(System.Byte[]) };
            method = type.GetMethod("DecryptBytesCSharpToCSharp", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, DecryptBytesCSharpToCSharp_0);

            args = new Type[] { typeof(System.IO.BinaryReader) };
            method = type.GetMethod("ReadUTF", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ReadUTF_1);

            args = new Type[] { typeof(System.IO.BinaryReader), typeof(IntSizeEnum) };
            method = type.GetMethod("ReadArraySizeByte", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, ReadArraySizeByte_2);

            // WriteUTF's second parameter is passed by reference, so the lookup needs the
            // BinaryWriter& type from MakeByRefType; a plain typeof(BinaryWriter) would not match
            // the declared signature.
            args = new Type[] { typeof(System.String), typeof(System.IO.BinaryWriter).MakeByRefType() };
            method = type.GetMethod("WriteUTF", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, WriteUTF_3);
        }

        static ILRuntime.Runtime.Stack.StackObject* DecryptBytesCSharpToCSharp_0(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            // With one argument, the result overwrites the byte array's own slot at esp-1, so the
            // stack depth is the same after the call as before it.
            ILRuntime.Runtime.Stack.StackObject* ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            // CheckCLRTypes turns the value stored in the interpreter slot into the CLR type
            // expected by the parameter, and the cast then checks it is a byte array.
            System.Byte[] bytes = (System.Byte[])ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(System.Byte[]), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result = NetUtils.DecryptBytesCSharpToCSharp(bytes);
            return ILRuntime.Runtime.Intepreter.ILIntepreter.PushObject(ret, __mStack, result);
        }

        static ILRuntime.Runtime.Stack.StackObject* ReadUTF_1(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            ILRuntime.Runtime.Stack.StackObject* ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            // Reference-type arguments such as the reader are read from the managed object list
            // through the slot, and Free releases only that stack slot, not the reader object.
            System.IO.BinaryReader reader = (System.IO.BinaryReader)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(System.IO.BinaryReader), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result = NetUtils.ReadUTF(reader);
            return ILRuntime.Runtime.Intepreter.ILIntepreter.PushObject(ret, __mStack, result);
        }

        static ILRuntime.Runtime.Stack.StackObject* ReadArraySizeByte_2(ILRuntime.Runtime.Intepreter.ILIntepreter __intp, ILRuntime.Runtime.Stack.StackObject* __esp, IList<object> __mStack, ILRuntime.CLR.Method.CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            ILRuntime.Runtime.Stack.StackObject* ptr_of_this_method;
            // Two arguments: size sits at esp-1 and reader at esp-2, and the result is written
            // back at esp-2. For example, with esp at slot 10, size is read from 9, reader from 8,
            // and the returned value lands in 8, so one value is left where two were.
            ILRuntime.Runtime.Stack.StackObject* ret = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 2);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 1);
            // The enum comes off the stack as an object and is cast back to IntSizeEnum. It is
            // read before the reader because arguments are popped in reverse parameter order.
            IntSizeEnum size = (IntSizeEnum)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(IntSizeEnum), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, domain, __mStack));
            __intp.Free(ptr_of_this_method);

            ptr_of_this_method = ILRuntime.Runtime.Intepreter.ILIntepreter.Minus(__esp, 2);
            System.IO.BinaryReader reader = (System.IO.BinaryReader)ILRuntime.CLR.Utils.Extensions.CheckCLRTypes(typeof(System.IO.BinaryReader), ILRuntime.Runtime.Stack.StackObject.ToObject(ptr_of_this_method, domain, __mStack));
            __intp.Free(ptr_of_this_method);

            var result = NetUtils.ReadArraySizeByte(reader, size);
            return ILRuntime.Runtime.Intepreter.ILIntepreter.PushObject(ret, __mStack, result);
        }
    }
}

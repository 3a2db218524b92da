// Stands in for ILRuntime's AppDomain (ILRuntime.Runtime.Enviorment): it keeps what the CLR
// bindings register and lets a host run a registered redirection the way the interpreter would.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using ILRuntime.CLR.Method;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;

namespace ILRuntime.Runtime.Enviorment
{
    public unsafe delegate StackObject* CLRRedirectionDelegate(ILIntepreter intp, StackObject* esp, IList<object> mStack, CLRMethod method, bool isNewObj);

    public delegate object CLRFieldGetterDelegate(ref object target);

    public delegate void CLRFieldSetterDelegate(ref object target, object value);

    public unsafe class AppDomain
    {
        private readonly Dictionary<MethodBase, CLRRedirectionDelegate> mRedirectMap = new Dictionary<MethodBase, CLRRedirectionDelegate>();
        private readonly Dictionary<FieldInfo, CLRFieldGetterDelegate> mFieldGetterMap = new Dictionary<FieldInfo, CLRFieldGetterDelegate>();
        private readonly Dictionary<FieldInfo, CLRFieldSetterDelegate> mFieldSetterMap = new Dictionary<FieldInfo, CLRFieldSetterDelegate>();
        private readonly Dictionary<Type, Func<int, Array>> mArrayCreatorMap = new Dictionary<Type, Func<int, Array>>();

        /// <summary>Stand-in only: the method redirections registered so far.</summary>
        public IReadOnlyDictionary<MethodBase, CLRRedirectionDelegate> RedirectMap => mRedirectMap;

        /// <summary>Stand-in only: the field getters registered so far.</summary>
        public IReadOnlyDictionary<FieldInfo, CLRFieldGetterDelegate> FieldGetterMap => mFieldGetterMap;

        /// <summary>Stand-in only: the field setters registered so far.</summary>
        public IReadOnlyDictionary<FieldInfo, CLRFieldSetterDelegate> FieldSetterMap => mFieldSetterMap;

        /// <summary>Stand-in only: the array creators registered so far.</summary>
        public IReadOnlyDictionary<Type, Func<int, Array>> ArrayCreatorMap => mArrayCreatorMap;

        // A null key means the binding did not find the member it was written for.
        public void RegisterCLRMethodRedirection(MethodBase method, CLRRedirectionDelegate func)
        {
            ArgumentNullException.ThrowIfNull(method);
            mRedirectMap[method] = func;
        }

        public void RegisterCLRFieldGetter(FieldInfo field, CLRFieldGetterDelegate getter)
        {
            ArgumentNullException.ThrowIfNull(field);
            mFieldGetterMap[field] = getter;
        }

        public void RegisterCLRFieldSetter(FieldInfo field, CLRFieldSetterDelegate setter)
        {
            ArgumentNullException.ThrowIfNull(field);
            mFieldSetterMap[field] = setter;
        }

        public void RegisterCLRCreateArrayInstance(Type type, Func<int, Array> createArray)
        {
            ArgumentNullException.ThrowIfNull(type);
            mArrayCreatorMap[type] = createArray;
        }

        /// <summary>
        /// Stand-in only: lays the instance (for an instance method) and the arguments on a
        /// StackObject stack, runs the redirection registered for the method and returns what it
        /// pushed (null when it pushed nothing). Falls back to reflection where none is registered.
        /// </summary>
        public object CallCLRMethod(MethodBase method, object instance, params object[] args)
        {
            ArgumentNullException.ThrowIfNull(method);
            args ??= Array.Empty<object>();
            if (!mRedirectMap.TryGetValue(method, out CLRRedirectionDelegate redirection))
            {
                return method is ConstructorInfo ctor ? ctor.Invoke(args) : method.Invoke(instance, args);
            }

            bool hasThis = !method.IsStatic && !(method is ConstructorInfo);
            int count = args.Length + (hasThis ? 1 : 0);
            // One slot more than the arguments, so a constructor without any still has a slot for its result.
            int size = sizeof(StackObject) * (count + 1);
            StackObject* stackBase = (StackObject*)Marshal.AllocHGlobal(size);
            try
            {
                new Span<byte>(stackBase, size).Clear();
                ILIntepreter intp = new ILIntepreter(this);
                IList<object> managedStack = intp.ManagedStack;
                StackObject* esp = stackBase;
                if (hasThis)
                {
                    esp = Lay(esp, managedStack, instance);
                }
                foreach (object arg in args)
                {
                    esp = Lay(esp, managedStack, arg);
                }

                StackObject* ret = redirection(intp, esp, managedStack, new CLRMethod(method), method is ConstructorInfo);
                return ret > stackBase ? StackObject.ToObject(stackBase, this, managedStack) : null;
            }
            finally
            {
                Marshal.FreeHGlobal((IntPtr)stackBase);
            }
        }

        /// <summary>Stand-in only: reads a field through its registered getter (reflection where none).</summary>
        public object GetCLRField(FieldInfo field, object instance)
        {
            if (mFieldGetterMap.TryGetValue(field, out CLRFieldGetterDelegate getter))
            {
                return getter(ref instance);
            }
            return field.GetValue(instance);
        }

        /// <summary>Stand-in only: writes a field through its registered setter (reflection where none).</summary>
        public void SetCLRField(FieldInfo field, object instance, object value)
        {
            if (mFieldSetterMap.TryGetValue(field, out CLRFieldSetterDelegate setter))
            {
                setter(ref instance, value);
                return;
            }
            field.SetValue(instance, value);
        }

        /// <summary>Stand-in only: makes an array through the registered creator (Array.CreateInstance where none).</summary>
        public Array CreateCLRArray(Type type, int size)
        {
            if (mArrayCreatorMap.TryGetValue(type, out Func<int, Array> creator))
            {
                return creator(size);
            }
            return Array.CreateInstance(type, size);
        }

        // Puts one value on the slot as the interpreter holds it and returns the next slot.
        private static StackObject* Lay(StackObject* esp, IList<object> mStack, object value)
        {
            switch (value)
            {
                case int or short or byte or sbyte or ushort or char or uint or bool or Enum:
                    esp->ObjectType = ObjectTypes.Integer;
                    esp->Value = value is bool b ? (b ? 1 : 0) : unchecked((int)Convert.ToInt64(value));
                    return esp + 1;
                case long l:
                    LayLong(esp, ObjectTypes.Long, l);
                    return esp + 1;
                case float f:
                    esp->ObjectType = ObjectTypes.Float;
                    esp->Value = BitConverter.SingleToInt32Bits(f);
                    return esp + 1;
                case double d:
                    LayLong(esp, ObjectTypes.Double, BitConverter.DoubleToInt64Bits(d));
                    return esp + 1;
                default:
                    return ILIntepreter.PushObject(esp, mStack, value);
            }
        }

        // The low 32 bits go in Value and the high 32 bits in ValueLow, as StackObject.ToObject reads them.
        private static void LayLong(StackObject* esp, ObjectTypes type, long value)
        {
            esp->ObjectType = type;
            esp->Value = unchecked((int)value);
            esp->ValueLow = (int)(value >> 32);
        }
    }
}

/*
 * Lets interpreted code call DOTween's TweenSettingsExtensions methods directly instead of through
 * reflection. Register redirects one Append overload and three closed OnComplete instantiations,
 * for Tweener, Sequence and a TweenerCore over ColorWrapper, to the static handlers below. Each
 * handler reads its two arguments from the top of the interpreter stack downward and frees each
 * slot after reading it. It then makes the real call and writes the returned tween into the lowest
 * argument slot.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using ILRuntime.CLR.Method;
using ILRuntime.CLR.Utils;
using ILRuntime.Runtime.Intepreter;
using ILRuntime.Runtime.Stack;

namespace ILRuntime.Runtime.Generated
{
    internal unsafe class DG_Tweening_TweenSettingsExtensions_Binding
    {
        public static void Register(ILRuntime.Runtime.Enviorment.AppDomain app)
        {
            // DeclaredOnly limits the exact-signature lookup of Append to members declared on
            // TweenSettingsExtensions itself.
            BindingFlags flag = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
            MethodBase method;
            Type[] args;
            Type type = typeof(DG.Tweening.TweenSettingsExtensions);

            // Open generic methods are grouped by name because GetMethod cannot pick a generic
            // overload by closed type arguments, so every OnComplete<T> definition ends up in one
            // list that each search below walks.
            Dictionary<string, List<MethodInfo>> genericMethods = new Dictionary<string, List<MethodInfo>>();
            List<MethodInfo> list = null;
            // GetMethods() without flags returns public methods, and only open generic definitions
            // are kept from them.
            foreach (MethodInfo info in type.GetMethods())
            {
                if (info.IsGenericMethodDefinition)
                {
                    if (!genericMethods.TryGetValue(info.Name, out list))
                    {
                        list = new List<MethodInfo>();
                        genericMethods[info.Name] = list;
                    }
                    list.Add(info);
                }
            }

            // args holds the type argument used to close OnComplete<T>, so here T is Tweener.
            args = new Type[] { typeof(DG.Tweening.Tweener) };
            if (genericMethods.TryGetValue("OnComplete", out list))
            {
                foreach (MethodInfo info in list)
                {
                    // The match needs the type arguments, the expected return type and the
                    // parameter list (Tweener, TweenCallback). The first definition that fits is
                    // closed and registered, and break stops any later overload from also being
                    // registered. If there is no OnComplete entry or no fit, nothing is registered
                    // for this instantiation.
                    if (info.MatchGenericParameters(args, typeof(DG.Tweening.Tweener), new Type[] { typeof(DG.Tweening.Tweener), typeof(DG.Tweening.TweenCallback) }))
                    {
                        method = info.MakeGenericMethod(args);
                        app.RegisterCLRMethodRedirection(method, OnComplete_0);
                        break;
                    }
                }
            }

            args = new Type[] { typeof(DG.Tweening.Sequence), typeof(DG.Tweening.Tween) };
            // Append is not generic, so an exact parameter match on (Sequence, Tween) finds it.
            method = type.GetMethod("Append", flag, null, args, null);
            app.RegisterCLRMethodRedirection(method, Append_1);

            // This search reuses the grouped OnComplete list, now closed for T = Sequence, so both
            // the return type and the first parameter are Sequence.
            args = new Type[] { typeof(DG.Tweening.Sequence) };
            if (genericMethods.TryGetValue("OnComplete", out list))
            {
                foreach (MethodInfo info in list)
                {
                    if (info.MatchGenericParameters(args, typeof(DG.Tweening.Sequence), new Type[] { typeof(DG.Tweening.Sequence), typeof(DG.Tweening.TweenCallback) }))
                    {
                        method = info.MakeGenericMethod(args);
                        app.RegisterCLRMethodRedirection(method, OnComplete_2);
                        break;
                    }
                }
            }

            // Third instantiation, closed with TweenerCore<ColorWrapper, ColorWrapper,
            // ColorOptions> as T.
            args = new Type[] { typeof(DG.Tweening.Core.TweenerCore<DG.Tweening.Core.Surrogates.ColorWrapper, DG.Tweening.Core.Surrogates.ColorWrapper, DG.Tweening.Plugins.Options.ColorOptions>) };
            if (genericMethods.TryGetValue("OnComplete", out list))
            {
                foreach (MethodInfo info in list)
                {
                    if (info.MatchGenericParameters(args, typeof(DG.Tweening.Core.TweenerCore<DG.Tweening.Core.Surrogates.ColorWrapper, DG.Tweening.Core.Surrogates.ColorWrapper, DG.Tweening.Plugins.Options.ColorOptions>), new Type[] { typeof(DG.Tweening.Core.TweenerCore<DG.Tweening.Core.Surrogates.ColorWrapper, DG.Tweening.Core.Surrogates.ColorWrapper, DG.Tweening.Plugins.Options.ColorOptions>), typeof(DG.Tweening.TweenCallback) }))
                    {
                        method = info.MakeGenericMethod(args);
                        app.RegisterCLRMethodRedirection(method, OnComplete_3);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Arguments lie below __esp in call order, so __esp - 1 is the last one (the callback) and
        /// __esp - 2 the first (the tweener). ret is set to the first, so the result takes the
        /// place of both arguments and the stack shrinks by one slot.
        /// </summary>
        private static StackObject* OnComplete_0(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            StackObject* ptr;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);

            ptr = ILIntepreter.Minus(__esp, 1);
            // The raw stack object passes through CheckCLRTypes for TweenCallback before the cast.
            // Its slot is freed right away because ret will be overwritten by the result.
            DG.Tweening.TweenCallback action = (DG.Tweening.TweenCallback)typeof(DG.Tweening.TweenCallback).CheckCLRTypes(StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);

            ptr = ILIntepreter.Minus(__esp, 2);
            DG.Tweening.Tweener tweener = (DG.Tweening.Tweener)typeof(DG.Tweening.Tweener).CheckCLRTypes(StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);

            // OnComplete<T> returns the same T it was given, so the result has the argument's type
            // and is pushed back unchanged in kind.
            DG.Tweening.Tweener result = DG.Tweening.TweenSettingsExtensions.OnComplete<DG.Tweening.Tweener>(tweener, action);
            return ILIntepreter.PushObject(ret, __mStack, result, false);
        }

        /// <summary>
        /// Same two-slot layout as OnComplete_0. The top slot is the tween to append, the slot
        /// below is the sequence, and the returned Sequence lands in the sequence's slot.
        /// </summary>
        private static StackObject* Append_1(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            StackObject* ptr;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);

            ptr = ILIntepreter.Minus(__esp, 1);
            DG.Tweening.Tween append = (DG.Tweening.Tween)typeof(DG.Tweening.Tween).CheckCLRTypes(StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);

            ptr = ILIntepreter.Minus(__esp, 2);
            DG.Tweening.Sequence sequence = (DG.Tweening.Sequence)typeof(DG.Tweening.Sequence).CheckCLRTypes(StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);

            DG.Tweening.Sequence result = DG.Tweening.TweenSettingsExtensions.Append(sequence, append);
            return ILIntepreter.PushObject(ret, __mStack, result, false);
        }

        /// <summary>
        /// Handler for the T = Sequence registration. It has the same stack order as OnComplete_0,
        /// with a Sequence as the first argument and as the result.
        /// </summary>
        private static StackObject* OnComplete_2(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            StackObject* ptr;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);

            ptr = ILIntepreter.Minus(__esp, 1);
            DG.Tweening.TweenCallback action = (DG.Tweening.TweenCallback)typeof(DG.Tweening.TweenCallback).CheckCLRTypes(StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);

            ptr = ILIntepreter.Minus(__esp, 2);
            DG.Tweening.Sequence sequence = (DG.Tweening.Sequence)typeof(DG.Tweening.Sequence).CheckCLRTypes(StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);

            DG.Tweening.Sequence result = DG.Tweening.TweenSettingsExtensions.OnComplete<DG.Tweening.Sequence>(sequence, action);
            return ILIntepreter.PushObject(ret, __mStack, result, false);
        }

        /// <summary>
        /// Handler for the TweenerCore&lt;ColorWrapper, ColorWrapper, ColorOptions&gt;
        /// registration. The callback is read first from the top slot, then the tweener from the
        /// slot that receives the result.
        /// </summary>
        private static StackObject* OnComplete_3(ILIntepreter __intp, StackObject* __esp, IList<object> __mStack, CLRMethod __method, bool isNewObj)
        {
            ILRuntime.Runtime.Enviorment.AppDomain domain = __intp.AppDomain;
            StackObject* ptr;
            StackObject* ret = ILIntepreter.Minus(__esp, 2);

            ptr = ILIntepreter.Minus(__esp, 1);
            DG.Tweening.TweenCallback action = (DG.Tweening.TweenCallback)typeof(DG.Tweening.TweenCallback).CheckCLRTypes(StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);

            ptr = ILIntepreter.Minus(__esp, 2);
            DG.Tweening.Core.TweenerCore<DG.Tweening.Core.Surrogates.ColorWrapper, DG.Tweening.Core.Surrogates.ColorWrapper, DG.Tweening.Plugins.Options.ColorOptions> tweener = (DG.Tweening.Core.TweenerCore<DG.Tweening.Core.Surrogates.ColorWrapper, DG.Tweening.Core.Surrogates.ColorWrapper, DG.Tweening.Plugins.Options.ColorOptions>)typeof(DG.Tweening.Core.TweenerCore<DG.Tweening.Core.Surrogates.ColorWrapper, DG.Tweening.Core.Surrogates.ColorWrapper, DG.Tweening.Plugins.Options.ColorOptions>).CheckCLRTypes(StackObject.ToObject(ptr, domain, __mStack));
            __intp.Free(ptr);

            DG.Tweening.Core.TweenerCore<DG.Tweening.Core.Surrogates.ColorWrapper, DG.Tweening.Core.Surrogates.ColorWrapper, DG.Tweening.Plugins.Options.ColorOptions> result = DG.Tweening.TweenSettingsExtensions.OnComplete<DG.Tweening.Core.TweenerCore<DG.Tweening.Core.Surrogates.ColorWrapper, DG.Tweening.Core.Surrogates.ColorWrapper, DG.Tweening.Plugins.Options.ColorOptions>>(tweener, action);
            return ILIntepreter.PushObject(ret, __mStack, result, false);
        }
    }
}

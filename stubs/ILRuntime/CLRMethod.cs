// Stands in for ILRuntime's CLRMethod (ILRuntime.CLR.Method): the method handed to a redirection.
using System;
using System.Reflection;

namespace ILRuntime.CLR.Method
{
    public class CLRMethod
    {
        /// <summary>Stand-in only: the method a host call runs.</summary>
        public CLRMethod(MethodBase method)
        {
            ArgumentNullException.ThrowIfNull(method);
        }
    }
}

using System;
using System.Collections.Generic;

namespace Zaldefen.Common.Util
{
    /// <summary>
    /// Additional helpers to discover inheritance
    /// </summary>
    public static class Reflection
    {
        /// <summary>
        /// Trace the inheritance from most derived to base class steping up the chain as items are pushed. This will provide the inheritance stack
        /// starting with the base-most class and ends with the this type.
        /// Example:
        /// <c>
        /// class A {}; 
        /// class B : A {};
        /// class C : B {};
        /// int _ = typeof(C).GetInheritancehHierarchyStack().Count; // _ == 3 (C, B then A)
        /// </c>
        /// </summary>
        /// <returns>The inheritance hierarchy stack, this is clear object with a base class.</returns>
        public static Stack<Type> GetInheritancehHierarchyStack(this Type type)
        {
            Stack<Type> rval = new();
            do
            {
                rval.Push(type);
                // BaseType of object, and of an interface, is null. That ends the loop, so object
                // ends up on top of the stack.
                type = type.BaseType;
            } while (type != null);
            return rval;
        }
    }
}

/*
 * Event handler delegates that take a sender plus two to eight typed arguments. They sit beside
 * the standard one-argument EventHandler<T> but use the same name, so the number of type arguments
 * decides which delegate is meant. All return void and pass each argument directly rather than
 * wrapping them in an EventArgs object.
 */
namespace Zaldefen.Common.Util;

public delegate void EventHandler<T1, T2>(object sender, T1 arg1, T2 arg2);

public delegate void EventHandler<T1, T2, T3>(object sender, T1 arg1, T2 arg2, T3 arg3);

public delegate void EventHandler<T1, T2, T3, T4>(object sender, T1 arg1, T2 arg2, T3 arg3, T4 arg4);

public delegate void EventHandler<T1, T2, T3, T4, T5>(object sender, T1 arg1, T2 arg2, T3 arg3, T4 arg4, T5 arg5);

public delegate void EventHandler<T1, T2, T3, T4, T5, T6>(object sender, T1 arg1, T2 arg2, T3 arg3, T4 arg4, T5 arg5,
    T6 arg6);

public delegate void EventHandler<T1, T2, T3, T4, T5, T6, T7>(object sender, T1 arg1, T2 arg2, T3 arg3, T4 arg4,
    T5 arg5, T6 arg6, T7 arg7);

public delegate void EventHandler<T1, T2, T3, T4, T5, T6, T7, T8>(object sender, T1 arg1, T2 arg2, T3 arg3, T4 arg4,
    T5 arg5, T6 arg6, T7 arg7, T8 arg8);

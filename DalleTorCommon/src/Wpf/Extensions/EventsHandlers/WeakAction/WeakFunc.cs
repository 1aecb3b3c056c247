using System;

namespace DalleTor.Wpf.Extensions.EventsHandlers.WeakAction
{
    /// <summary>
    /// A function that does not keep its target alive; once the target is collected it gives the
    /// default result.
    /// </summary>
    public class WeakFunc<T, TResult>
    {
        private readonly WeakReference _target;
        private readonly System.Reflection.MethodInfo _method;
        private readonly Func<T, TResult> _staticFunc;

        public WeakFunc(Func<T, TResult> func)
        {
            if (func.Target == null)
            {
                _staticFunc = func;
            }
            else
            {
                _target = new WeakReference(func.Target);
                _method = func.Method;
            }
        }

        public TResult Execute(T parameter)
        {
            if (_staticFunc != null)
            {
                return _staticFunc(parameter);
            }

            object target = _target.Target;
            return target == null ? default(TResult) : (TResult)_method.Invoke(target, new object[] { parameter });
        }
    }
}

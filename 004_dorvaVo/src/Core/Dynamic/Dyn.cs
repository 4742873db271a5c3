/*
 * Wraps an arbitrary object so that dynamic operations on it fall back to reflection. Member reads
 * match public members ignoring case. Method calls try the object's public methods first, then
 * extension methods in the executing assembly. Conversions fall back to Convert.ChangeType. Most
 * results are wrapped again in a new Dyn, so chained dynamic access keeps the same fallbacks. A
 * static constructor emits a small accessor for the generic type arguments the C# binder recorded
 * for a call, which TryInvokeMember passes on to generic methods, and DynExtensions supplies the
 * overload filter for instance methods.
 */
using System;
using System.Collections.Generic;
using System.Dynamic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Reflection.Emit;
using System.Runtime.CompilerServices;
using Microsoft.CSharp.RuntimeBinder;

namespace dorvaVo.Core.Dynamic
{
    public class Dyn : DynamicObject
    {
        /// <summary>
        /// Assigned once by the static constructor; given the binder of a call such as
        /// d.Cast&lt;int&gt;(), it returns the explicit type arguments, here int.
        /// </summary>
        static readonly Func<InvokeMemberBinder, IList<Type>> GetTypeArguments;

        private object _obj = null;
        public Dyn(object innerObject)
        {
            _obj = innerObject;
        }
        public override string ToString()
        {
            string sobj = "null";
            if (_obj != null)
                sobj = _obj.GetType().Name;
            // For a wrapped List<int> this gives "Dyn (List`1) - " followed by
            // ConversionHelper.ToStr's text, because Type.Name keeps the generic arity suffix.
            return "Dyn (" + sobj + ") - " + ConversionHelper.ToStr(_obj);
        }

        /// <summary>
        /// Runs the lambda with the object typed as dynamic, so every member access inside the
        /// lambda binds at run time against that object.
        /// </summary>
        public static object Get(object dynobj, Func<dynamic, object> dyn)
        {
            return dyn(dynobj);
        }
        /// <summary>
        /// Always allocates a new wrapper, even for null or an object that is already a Dyn, so
        /// Inject can nest wrappers.
        /// </summary>
        public static object Get(object inner)
        {
            return new Dyn(inner);
        }

        public override IEnumerable<string> GetDynamicMemberNames()
        {
            return base.GetDynamicMemberNames();
        }

        public override DynamicMetaObject GetMetaObject(Expression parameter)
        {
            return base.GetMetaObject(parameter);
        }

        public override bool TryBinaryOperation(BinaryOperationBinder binder, object arg, out object result)
        {
            var success = base.TryBinaryOperation(binder, arg, out result);
            // The result is wrapped even when the base reports failure.
            result = Inject(result);
            return success;
        }

        public override bool TryConvert(ConvertBinder binder, out object result)
        {
            var success = base.TryConvert(binder, out result);
            if (!success)
            {
                // Reached when the base finds no conversion, so the wrapped object is converted
                // directly: converting "12" to int yields 12, and an unsupported target type makes
                // ChangeType throw instead of returning false.
                result = Convert.ChangeType(_obj, binder.ReturnType);
                return true;
            }
            return success;
        }

        public override bool TryCreateInstance(CreateInstanceBinder binder, object[] args, out object result)
        {

            var success = base.TryCreateInstance(binder, args, out result);
            result = Inject(result);
            return success;
        }

        public override bool TryDeleteIndex(DeleteIndexBinder binder, object[] indexes)
        {
            return base.TryDeleteIndex(binder, indexes);
        }

        public override bool TryDeleteMember(DeleteMemberBinder binder)
        {
            return base.TryDeleteMember(binder);
        }

        public override bool TryGetIndex(GetIndexBinder binder, object[] indexes, out object result)
        {
            var success = base.TryGetIndex(binder, indexes, out result);
            result = Inject(result);
            return success;
        }

        public override bool TryGetMember(GetMemberBinder binder, out object result)
        {
            object res;
            var success = base.TryGetMember(binder, out res);
            if (!success)
            {
                // Only a single public member whose name matches ignoring case is used; with
                // overloads or names differing only by case, the count is above one and the lookup
                // fails. For example, d.count finds Count on a List.
                if (_obj != null)
                {
                    var members = _obj.GetType().GetMembers().Where(m => m.Name.ToLower() == binder.Name.ToLower()).ToList();
                    if (members.Count == 1)
                    {
                        var member = members.First();
                        return GetMemberValue(member, out result);
                    }
                }
             }
            // When nothing unique matched, false is returned so the runtime binder reports the
            // missing member; result still holds a wrapper around the base's output.
            result= Inject(res);
            return success;
        }
        public override bool TryInvoke(InvokeBinder binder, object[] args, out object result)
        {
            var success = base.TryInvoke(binder, args, out result);
            result = Inject(result);
            return success;
        }

        public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
        {
            // The binder is cast to the C# binder type inside the emitted accessor, so this path
            // needs calls bound by C#. The type arguments let d.Cast<int>() supply int to
            // MakeGenericMethod.
            var typeArgs = GetTypeArguments(binder).ToArray();
            return TryRunMethod(binder.Name, args, out result, typeArgs);
        }

        private object Inject(object obj)
        {
            // Every value handed back through these overrides passes here, so callers keep
            // receiving Dyn instances rather than raw objects.
            return Dyn.Get(obj);
        }

        public override bool TrySetIndex(SetIndexBinder binder, object[] indexes, object value)
        {
            return base.TrySetIndex(binder, indexes, value);
        }

        public override bool TrySetMember(SetMemberBinder binder, object value)
        {
            return base.TrySetMember(binder, value);
        }

        public override bool TryUnaryOperation(UnaryOperationBinder binder, out object result)
        {
            return base.TryUnaryOperation(binder, out result);
        }

        private static IEnumerable<MethodInfo> GetExtensionMethods(Assembly assembly, params Type[] extendedTypes)
        {
            // Static classes compile as sealed, which this filter relies on. The first parameter
            // must be exactly one of extendedTypes, so an extension declared on a base class or
            // interface of the wrapped object is not found.
            return from type in assembly.GetTypes()
                   where type.IsSealed && !type.IsGenericType && !type.IsNested
                   from method in type.GetMethods(BindingFlags.Static
                       | BindingFlags.Public | BindingFlags.NonPublic)
                   where method.IsDefined(typeof(ExtensionAttribute), false)
                   where extendedTypes.Contains(method.GetParameters()[0].ParameterType)
                   select method;
        }
        static Dyn()
        {
            // Single requires exactly one type with this name in the Microsoft.CSharp assembly;
            // otherwise the type initializer throws and Dyn cannot be used.
            var type = (from x in typeof(RuntimeBinderException).Assembly.GetTypes()
                        where x.FullName == "Microsoft.CSharp.RuntimeBinder.CSharpInvokeMemberBinder"
                        select x).Single();

            var method = new DynamicMethod("@", typeof(IList<Type>), new[] { typeof(InvokeMemberBinder) }, true);
            var il = method.GetILGenerator();

            // The emitted body takes the binder argument, casts it to the binder type, calls the
            // TypeArguments getter, and returns its list.
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Castclass, type);
            // An explicit interface property is a non-public member named with the full interface
            // name, so it is fetched this way; newer binders (Mono's among them) name it plainly.
            // skipVisibility lets the emitted code call it.
            il.Emit(OpCodes.Call,
                (type.GetProperty("Microsoft.CSharp.RuntimeBinder.ICSharpInvokeOrInvokeMemberBinder.TypeArguments",
                    BindingFlags.NonPublic | BindingFlags.Instance)
                 ?? type.GetProperty("TypeArguments", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance)).GetGetMethod(true));
            il.Emit(OpCodes.Ret);
            GetTypeArguments = (Func<InvokeMemberBinder, IList<Type>>)
                method.CreateDelegate(typeof(Func<InvokeMemberBinder, IList<Type>>));
        }
        private static IEnumerable<MethodInfo> GetExtensionMethods(Assembly assembly, Type[] extendedTypes, string Name)
        {
            // Unlike OrParamArray, this name match ignores case.
            return from m in GetExtensionMethods(assembly, extendedTypes) where m.Name.ToLower() == Name.ToLower() select m;
        }
        private static IEnumerable<MethodInfo> GetExtensionMethods(Assembly assembly, Type[] extendedTypes, string Name, int argCount)
        {
            // argCount includes the extended object as the first parameter.
            return from m in GetExtensionMethods(assembly, extendedTypes, Name) where m.GetParameters().Length == argCount select m;
        }
        private bool TryRunMethod(string MethodName, object[] args, out object result, params Type[] types)
        {
            // Requires a non-null wrapped object, because GetType is called on it.
            var thisType = _obj.GetType();
            result = null;


            // Instance methods are matched by exact name. A single candidate is invoked on _obj;
            // zero candidates, or several ambiguous ones, fall through to extension methods.
            var map = thisType.GetMethods().OrParamArray(MethodName, args.Length);
            List<MethodInfo> methods = map.ToList();
            if (methods.Count == 1)
            {
                MethodInfo m = methods.First();
                return RunMethod(m, types, args, _obj, out result);
            }

            // For example, d.Foo(1, 2) looks for a static Foo(this object x, a, b) with three
            // parameters, taking either object or the exact runtime type.
            var l = args.Length + 1;
            Assembly asm = Assembly.GetExecutingAssembly();
            methods = (from m in GetExtensionMethods(asm, new[] { typeof(object), _obj.GetType() }, MethodName, l)
                       select m).ToList();
            if (methods.Count == 1)
            {
                var margs = new List<object>();
                // The wrapped object goes first as the extension method's receiver, and the method
                // is invoked with a null target because it is static.
                margs.Add(_obj);
                margs.AddRange(args);
                var vargs = margs.ToArray();
                var method1 = methods.First();
                return RunMethod(method1, types, vargs, null, out result);

            }
            return false;
        }


        public bool RunMethod(MethodInfo m, Type[] genericTypes, object[] eargs, object target, out object result)
        {
            try
            {
                if (m.ContainsGenericParameters == true)
                {
                    MethodInfo mi = m.MakeGenericMethod(genericTypes);
                    result = mi.Invoke(target, eargs);
                    // A method named Cast has its result returned unwrapped; every other generic
                    // result is wrapped.
                    if (mi.Name != "Cast")
                        result = Inject(result);
                    return true;
                }
                if (eargs.Length < m.GetParameters().Length)
                {
                    ParameterInfo pi = m.GetParameters().Last();
                    if (pi.GetCustomAttributes(typeof(ParamArrayAttribute), true).Length > 0)
                    {
                        List<object> x = new List<object>(eargs);
                        // Fills an omitted params array with an empty array of its element type.
                        // For example, Foo(string, params object[]) called with one argument
                        // receives new object[0].
                        x.Add(Array.CreateInstance(pi.ParameterType.GetElementType(), 0));
                        eargs = x.ToArray();
                    }

                }
                result = m.Invoke(target, eargs);
                result = Inject(result);
                return true;
            }
            catch (TargetInvocationException ex)
            {
                // An exception thrown by the invoked method itself reaches the caller.
                System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
            catch
            {
                // Any other exception is reported as a failed bind.
                result = null;
                return false;
            }
        }
        private bool GetMemberValue(MemberInfo mem, out object result)
        {
            // A property is read with no index, a method is invoked with no arguments, and a field
            // is read directly. Any other member kind leaves found false.
            result = null;
            bool found = false;
            try
            {

                if (mem is PropertyInfo pin)
                {
                    result = pin.GetValue(_obj, null);
                    found = true;
                }
                else if (mem is MethodInfo min)
                {
                    result = min.Invoke(_obj, null);
                    found = true;
                }
                else if (mem is FieldInfo fin)
                {
                    result = fin.GetValue(_obj);
                    found = true;
                }
            }
            catch
            { }

            if (found)
                result = Inject(result);
            return found;
        }

    }
    public static class DynExtensions
    {
        /// <summary>
        /// Exact name and exact parameter count win. Only when none exist does it fall back to
        /// methods whose count is length + 1 with a trailing params array. With length 1, Foo(int)
        /// is chosen over Foo(int, params object[]).
        /// </summary>
        public static IEnumerable<MethodInfo> OrParamArray(this IEnumerable<MethodInfo> members, string MemberName, int length)
        {
            var mm = members.Where(m => m.Name == MemberName && m.GetParameters().Length == length); // Method without ParamArray
            if (mm.Count() > 0)
                return mm; //return method without paramarray first
            var map2 = members.Where(m =>
            {
                if (m.Name != MemberName) //if not the method at all
                    return false; //ignore this method
                else
                {
                    ParameterInfo[] p = m.GetParameters(); //get the parameters of the method
                    bool paramArrayFound = false;
                    if (p.Length == length + 1) //if the method has only possibly one extra param
                    {
                        paramArrayFound = (p.Last().GetCustomAttributes(typeof(ParamArrayAttribute), true).Length > 0); //if it's a param array
                    }

                    return (p.Length == length || paramArrayFound);
                }


            });
            return map2;
        }

    }

}

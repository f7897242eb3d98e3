/*
 * Collects boolean rule delegates per target object and runs them, gathering the descriptions of
 * failed rules in Errors. DiscoverRules reflects over a source object's methods that carry
 * DescriptionAttribute, return bool and take the target, optionally followed by a RuleContext, and
 * compiles each method into a delegate bound to that source, target and context. It registers each
 * delegate through For, which keeps one RuleTarget per target object. Validate clears Errors and
 * then runs every registered target, and ValidateThrow turns any errors into a single
 * ValidationException.
 */
using System.ComponentModel;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace FenraRo.Finance.Core
{
    /// <summary>
    /// Base class that can register, store, and queue rules for validation.
    /// It expects that a System.ComponentModel.Description attribute is applied
    /// to the function to specify the error message.</summary>
    public class RuleManager
    {

        #region Fields

        /// <summary>
        /// dict holds single-argument targets and dict2 holds context targets; both are keyed by
        /// the target object itself, so one object can have an entry in each.
        /// </summary>
        private readonly IDictionary<object, RuleTarget> dict = new Dictionary<object, RuleTarget>();
        private readonly IDictionary<object, RuleTarget> dict2 = new Dictionary<object, RuleTarget>();

        #endregion

        #region Properties

        /// <summary>
        /// Validate clears this list at its start, while Clear leaves it untouched.
        /// </summary>
        public IList<string> Errors { get; set; } = new List<string>();

        #endregion

        /// <summary>
        /// Returns the rule target registered for an object.
        /// </summary>
        public RuleTarget<T> GetRuleTarget<T>(T target)
        {
            // Looks only in dict: throws KeyNotFoundException if the object was never registered
            // through For<T>, and InvalidCastException if it was registered under a different T.
            return (RuleTarget<T>)dict[target];
        }
        /// <summary>
        /// Removes all rules, but keeps errors.
        /// </summary>
        public void Clear()
        {
            dict.Clear();
            dict2.Clear();
        }

        #region DiscoverRules

        /// <summary>
        /// True only when the method's RuleTagAttribute shares at least one tag with the requested
        /// ones, so untagged methods never match once tags are given.
        /// </summary>
        private static bool HasTag(MethodInfo mi, string[] tags)
        {

            var attr = mi.GetCustomAttribute<RuleTagAttribute>();
            var attrTags = attr?.Tags;

            if (attrTags == null)
            {
                return false;
            }

            var isRuleHasAnyGivenTags = attrTags.Intersect(tags).Any();

            return isRuleHasAnyGivenTags;
        }

        public RuleManager DiscoverRules<S, C, T>(S source, T target, C ruleContext, Func<MethodInfo, bool> filter, params string[] tags)
           where C : RuleContext
        {

            // Both filters start by accepting every method; a null filter or an empty tag array
            // leaves that restriction off.
            Func<MethodInfo, bool> tagFilter = x => true;
            Func<MethodInfo, bool> customFilter = x => true;

            if (filter != null)
            {
                customFilter = filter;
            }

            if (tags != null && tags.Length != 0)
            {
                tagFilter = x => HasTag(x, tags);
            }

            /*
             * Find single parameter rules and rules with a context parameter
             */
            var methods = source.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy)
                .Where(x => x.GetCustomAttribute<DescriptionAttribute>() != null && x.ReturnType == typeof(bool)
                    && x.GetParameters().Length == 1
                    && x.GetParameters().Single().ParameterType == typeof(T)
                    && tagFilter(x)
                    && customFilter(x)
                    ).ToList();

            // The target is embedded as a constant, so each compiled delegate checks the
            // discovered target and ignores its own "target" argument.
            ConstantExpression sourceEx = Expression.Constant(target, typeof(T));
            ParameterExpression[] ps = {
                Expression.Parameter(sourceEx.Type, "target")
            };

            foreach (var minfo in methods)
            {
                // Instance methods are called on the source object held as a constant; static
                // methods get a null instance.
                var method = Expression.Call(minfo.IsStatic ? null : Expression.Constant(source), minfo, sourceEx);

                var r = Expression.Lambda(method, ps);

                var compiled = (Func<T, bool>)r.Compile();

                // Appends to any RuleTarget already registered for this object, so running
                // discovery twice for the same source and target adds each rule twice.
                For(target).Add(compiled, minfo.GetCustomAttribute<DescriptionAttribute>());
            }


            // Two-parameter rules: the second parameter must derive from RuleContext, and when a
            // context is given, its declared type must accept that instance. For example, a rule
            // taking RuleContext<Foo> is kept only if the context's type derives from
            // RuleContext<Foo>; with a null context every context-typed rule qualifies.
            var methods2 = source.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy)
                .Where(x => x.GetCustomAttribute<DescriptionAttribute>() != null && x.ReturnType == typeof(bool)
                    && x.GetParameters().Length == 2
                    && x.GetParameters().First().ParameterType == typeof(T)
                    && typeof(RuleContext).IsAssignableFrom(x.GetParameters().Last().ParameterType)
                    && (ruleContext == null || x.GetParameters().Last().ParameterType.IsInstanceOfType(ruleContext))
                    && tagFilter(x)
                    && customFilter(x)
                    ).ToList();

            // Typed as C, and each context rule is bound to this exact
            // context instance.
            ConstantExpression sourceEx2 = Expression.Constant(ruleContext, typeof(C));
            ParameterExpression[] ps2 = {
                    Expression.Parameter(sourceEx.Type, "target"),
                    Expression.Parameter(sourceEx2.Type, nameof(RuleContext))
                };


            foreach (var minfo in methods2)
            {
                // Expression.Convert narrows the context constant from C to the method's declared
                // parameter type; a null context converts to null for these reference types.
                var method = Expression.Call(minfo.IsStatic ? null : Expression.Constant(source), minfo, sourceEx, Expression.Convert(sourceEx2, minfo.GetParameters().Last().ParameterType));

                var r = Expression.Lambda(method, ps2);

                // The lambda's second parameter has type C, so this cast
                // matches the delegate type.
                var compiled = (Func<T, C, bool>)r.Compile();

                // If the target already has a dict2 entry, that entry and its stored context are
                // reused; the cast in For fails if the entry was created with a different C.
                For(target, ruleContext).Add(compiled, minfo.GetCustomAttribute<DescriptionAttribute>());

            }

            return this;
        }

        /// <summary>
        /// Uses RuleContext as C with a null context, so every context rule on the source is
        /// discovered and receives null as its context.
        /// </summary>
        public RuleManager DiscoverRules<S, T>(S source, T target, Func<MethodInfo, bool> filter, params string[] tags)
        {
            return DiscoverRules<S, RuleContext, T>(source, target, null, filter, tags);
        }

        public RuleManager DiscoverRules<S, T>(S source, T target, params string[] tags)
        {
            return DiscoverRules<S, T>(source, target, null, tags);
        }

        #endregion

        #region Building of Rules

        /// <summary>
        /// Creates a Validator for an object.
        /// </summary>
        public RuleTarget<T> For<T>(T obj)
        {
            // One RuleTarget per object: the first call creates it and later calls return the same
            // instance, or throw on the cast if a different T was used first.
            if (!dict.ContainsKey(obj))
            {
                dict.Add(obj, new RuleTarget<T>(this, obj));
            }
            return (RuleTarget<T>)dict[obj];
        }

        public RuleTarget<T, C> For<T, C>(T obj, C context) where C : RuleContext
        {
            if (!dict2.ContainsKey(obj))
            {
                dict2.Add(obj, new RuleTarget<T, C>(this, obj, context));
            }
            return (RuleTarget<T, C>)dict2[obj];
        }

        #endregion

        #region Validation

        /// <summary>
        /// Runs Validate() and then throws a ValidationException if there are any errors.
        /// </summary>
        public void ValidateThrow()
        {
            Validate();
            if (Errors.Count > 0)
            {
                throw new ValidationException(string.Join(Environment.NewLine, Errors));
            }
        }

        public void Validate()
        {
            // Errors are cleared first so a run reports only its own failures; single-argument
            // targets run before context targets, each in dictionary enumeration order.
            Errors.Clear();

            foreach (var key in dict.Keys)
            {
                dict[key].Validate();
            }

            foreach (var key in dict2.Keys)
            {
                dict2[key].Validate();
            }
        }

        #endregion

        #region Rule Target Implementation

        /// <summary>
        /// Holds the owning manager, whose Errors list receives failure messages, and the target,
        /// stored as object and cast back by subclasses.
        /// </summary>
        public abstract class RuleTarget
        {
            protected RuleManager ruleManager;
            protected object target;

            public RuleTarget(RuleManager manager)
            {
                ruleManager = manager;
            }

            public abstract void Validate();

        }

        public class RuleTarget<T> : RuleTarget
        {
            private readonly List<Func<T, bool>> _rules = new();
            /// <summary>
            /// Maps each delegate's MethodInfo to its description; the first attribute stored for a
            /// method is kept, and the context subclass writes into the same map.
            /// </summary>
            protected IDictionary<MethodInfo, DescriptionAttribute> dictDesc = new Dictionary<MethodInfo, DescriptionAttribute>();

            public RuleTarget(RuleManager manager, T target)
                : base(manager)
            {
                this.target = target;
            }

            public T Target
            {
                get { return (T)target; }
            }

            public RuleTarget<T> Add(Func<T, bool> rule)
            {
                // Reads DescriptionAttribute from the delegate's own method, inherited ones
                // included; when there is none, null is stored and GetDesc falls back to the
                // method name.
                return Add(rule, (DescriptionAttribute)rule.Method.GetCustomAttributes(typeof(DescriptionAttribute), true).FirstOrDefault());
            }


            public RuleTarget<T> Add(Func<T, bool> rule, DescriptionAttribute attr)
            {
                _rules.Add(rule);
                if (!dictDesc.ContainsKey(rule.Method))
                {
                    dictDesc.Add(rule.Method, attr);
                }
                return this;
            }

            protected virtual string GetDesc(Func<T, bool> rule)
            {
                return dictDesc[rule.Method]?.Description ?? rule.Method.Name;
            }

            public IList<Func<T, bool>> Rules
            {
                get
                {
                    return _rules;
                }
            }

            public override void Validate()
            {
                foreach (var rule in _rules)
                {
                    // Every rule runs even after a failure, and each failing rule adds exactly one
                    // message.
                    if (!rule.Invoke((T)target))
                    {
                        ruleManager.Errors.Add(GetDesc(rule));
                    }
                }
            }
        }

        public class RuleTarget<T, C> : RuleTarget<T>
            where C : RuleContext
        {
            private readonly C context;
            private readonly List<Func<T, C, bool>> _rules2 = new();


            public RuleTarget(RuleManager manager, T target, C context)
                : base(manager, target)
            {
                this.context = context;
            }

            public RuleTarget<T, C> Add(Func<T, C, bool> rule, DescriptionAttribute attr)
            {
                _rules2.Add(rule);
                if (!dictDesc.ContainsKey(rule.Method))
                {
                    dictDesc.Add(rule.Method, attr);
                }
                return this;
            }

            protected string GetDesc(Func<T, C, bool> rule)
            {
                return dictDesc[rule.Method]?.Description ?? rule.Method.Name;
            }

            /// <summary>
            /// Runs only the context rules in _rules2; single-argument rules added through the
            /// inherited Add are not run for this target.
            /// </summary>
            public override void Validate()
            {
                foreach (var rule in _rules2)
                {
                    if (!rule.Invoke((T)target, context))
                    {
                        ruleManager.Errors.Add(GetDesc(rule));
                    }
                }
            }
        }

        #endregion
    }

    /// <summary>
    /// Used to tag a rule to be executed when a given tag is passed.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false)]
    public class RuleTagAttribute : Attribute
    {
        /// <summary>
        /// Tags are stored as given; AllowMultiple = false allows one attribute per method, and
        /// HasTag matches when any one of its tags is requested.
        /// </summary>
        public RuleTagAttribute(params string[] tag)
        {
            Tags = tag;
        }

        public string[] Tags { get; private set; }
    }
}

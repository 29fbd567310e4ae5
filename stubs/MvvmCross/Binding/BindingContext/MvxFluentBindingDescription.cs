// Stand-in for MvvmCross's MvxFluentBindingDescription (Cirrious.MvvmCross.Binding.BindingContext): the
// target property and source path of one binding, given as expressions (x => x.Page.Uri).
using System;
using System.Linq.Expressions;
using System.Reflection;
using Cirrious.MvvmCross.Binding.Bindings;

namespace Cirrious.MvvmCross.Binding.BindingContext
{
    public class MvxFluentBindingDescription<TTarget, TSource>
        where TTarget : class
    {
        private readonly MvxBindingDescription _description;

        public MvxFluentBindingDescription(MvxBindingDescription description)
        {
            _description = description;
        }

        public MvxFluentBindingDescription<TTarget, TSource> For(Expression<Func<TTarget, object>> targetProperty)
        {
            var member = Members(targetProperty.Body);
            _description.TargetName = member.Member.Name;
            _description.TargetProperty = member.Member as PropertyInfo;
            return this;
        }

        /// <summary>
        /// Reads member accesses back from the last, so x =&gt; x.Page.Uri gives "Page.Uri"; unlike
        /// MvvmCross, which also reads indexers, x =&gt; x.Items[0].Name gives just "Name".
        /// </summary>
        public MvxFluentBindingDescription<TTarget, TSource> To(Expression<Func<TSource, object>> sourcePath)
        {
            var path = "";
            for (var member = Members(sourcePath.Body); member != null; member = member.Expression as MemberExpression)
                path = path.Length == 0 ? member.Member.Name : member.Member.Name + "." + path;
            _description.SourcePath = path;
            return this;
        }

        public MvxFluentBindingDescription<TTarget, TSource> OneWay()
        {
            _description.Mode = MvxBindingMode.OneWay;
            return this;
        }

        private static MemberExpression Members(Expression body)
        {
            while (body is UnaryExpression)
                body = ((UnaryExpression) body).Operand;
            return body as MemberExpression;
        }
    }
}

// Stand-in for the filter translation of the unpublished SpeedyData framework: turns the filter
// lambdas of the repositories into SQL whose values travel as parameters.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace SpeedyData.DataAccess
{
    /// <summary>
    /// Writes a filter expression as SQL. Members of the lambda's parameters become columns (with
    /// the alias the query gives the parameter's table); every other value (constants, captured
    /// locals and fields) becomes a parameter.
    /// </summary>
    internal sealed class SqlExpressionWriter
    {
        private readonly Func<ParameterExpression, string> m_aliasOf;
        private readonly List<KeyValuePair<string, object>> m_parameters;

        /// <param name="aliasOf">The column prefix for a lambda parameter ("t0." or "").</param>
        /// <param name="parameters">Receives the parameters; shared by all parts of one statement.</param>
        public SqlExpressionWriter(Func<ParameterExpression, string> aliasOf, List<KeyValuePair<string, object>> parameters)
        {
            m_aliasOf = aliasOf;
            m_parameters = parameters;
        }

        public string WritePredicate(LambdaExpression lambda)
        {
            return Predicate(lambda.Body);
        }

        /// <summary>
        /// The column a key selector such as o => o.Id names.
        /// </summary>
        public string WriteColumn(LambdaExpression lambda)
        {
            MemberExpression member = StripConvert(lambda.Body) as MemberExpression;
            if (member == null || !(StripConvert(member.Expression) is ParameterExpression))
            {
                throw new NotSupportedException("Expected a property of the query's entity: " + lambda);
            }
            return Column(member);
        }

        private string Predicate(Expression e)
        {
            e = StripConvert(e);
            switch (e.NodeType)
            {
                case ExpressionType.AndAlso:
                    return "(" + Predicate(((BinaryExpression)e).Left) + " AND " + Predicate(((BinaryExpression)e).Right) + ")";
                case ExpressionType.OrElse:
                    return "(" + Predicate(((BinaryExpression)e).Left) + " OR " + Predicate(((BinaryExpression)e).Right) + ")";
                case ExpressionType.Not:
                    return "(NOT " + Predicate(((UnaryExpression)e).Operand) + ")";
                case ExpressionType.Equal:
                case ExpressionType.NotEqual:
                case ExpressionType.LessThan:
                case ExpressionType.LessThanOrEqual:
                case ExpressionType.GreaterThan:
                case ExpressionType.GreaterThanOrEqual:
                    return Comparison((BinaryExpression)e);
                case ExpressionType.Call:
                    MethodCallExpression call = (MethodCallExpression)e;
                    if (call.Method.Name == "Equals" && call.Object != null && call.Arguments.Count == 1)
                    {
                        return Comparison(Expression.Equal(call.Object, Expression.Convert(call.Arguments[0], call.Object.Type)));
                    }
                    break;
            }
            if (e.Type == typeof(bool) || e.Type == typeof(bool?))
            {
                return "(" + (IsColumn(e) ? Column((MemberExpression)e) : Value(e)) + " = 1)";
            }
            throw new NotSupportedException("This filter cannot be written as SQL: " + e);
        }

        private string Comparison(BinaryExpression e)
        {
            Expression left = e.Left;
            Expression right = e.Right;
            bool leftNull = IsNullConstant(StripConvert(left));
            bool rightNull = IsNullConstant(StripConvert(right));
            if (leftNull || rightNull)
            {
                string operand = Operand(leftNull ? right : left);
                if (e.NodeType == ExpressionType.Equal) return "(" + operand + " IS NULL)";
                if (e.NodeType == ExpressionType.NotEqual) return "(" + operand + " IS NOT NULL)";
            }
            string op;
            switch (e.NodeType)
            {
                case ExpressionType.Equal: op = " = "; break;
                case ExpressionType.NotEqual: op = " <> "; break;
                case ExpressionType.LessThan: op = " < "; break;
                case ExpressionType.LessThanOrEqual: op = " <= "; break;
                case ExpressionType.GreaterThan: op = " > "; break;
                default: op = " >= "; break;
            }
            return "(" + Operand(left) + op + Operand(right) + ")";
        }

        private string Operand(Expression e)
        {
            Expression bare = StripConvert(e);
            if (IsColumn(bare)) return Column((MemberExpression)bare);
            if (DependsOnParameter(bare)) return Predicate(bare);
            return Value(e);
        }

        private string Column(MemberExpression member)
        {
            var parameter = (ParameterExpression)StripConvert(member.Expression);
            return m_aliasOf(parameter) + "[" + EntityMap.Get(parameter.Type).ColumnNameOf(member.Member) + "]";
        }

        private string Value(Expression e)
        {
            string name = "@p" + m_parameters.Count;
            m_parameters.Add(new KeyValuePair<string, object>(name, SqlValues.ToDb(Evaluate(e))));
            return name;
        }

        private static bool IsColumn(Expression e)
        {
            var member = e as MemberExpression;
            return member != null && member.Expression != null && StripConvert(member.Expression) is ParameterExpression;
        }

        private static bool IsNullConstant(Expression e)
        {
            bool canBeNull = !e.Type.IsValueType || Nullable.GetUnderlyingType(e.Type) != null;
            return canBeNull && !DependsOnParameter(e) && Evaluate(e) == null;
        }

        private static bool DependsOnParameter(Expression e)
        {
            var finder = new ParameterFinder();
            finder.Visit(e);
            return finder.Found;
        }

        /// <summary>
        /// Reads a captured value: a constant, or a chain of fields and properties over one.
        /// </summary>
        private static object Evaluate(Expression e)
        {
            var constant = e as ConstantExpression;
            if (constant != null) return constant.Value;
            var member = e as MemberExpression;
            if (member != null)
            {
                object target = member.Expression == null ? null : Evaluate(member.Expression);
                var field = member.Member as FieldInfo;
                if (field != null) return field.GetValue(target);
                var property = member.Member as PropertyInfo;
                if (property != null) return property.GetValue(target);
            }
            return Expression.Lambda(e).Compile().DynamicInvoke();
        }

        private static Expression StripConvert(Expression e)
        {
            while (e != null && (e.NodeType == ExpressionType.Convert || e.NodeType == ExpressionType.ConvertChecked || e.NodeType == ExpressionType.Quote))
            {
                e = ((UnaryExpression)e).Operand;
            }
            return e;
        }

        private sealed class ParameterFinder : ExpressionVisitor
        {
            public bool Found;

            protected override Expression VisitParameter(ParameterExpression node)
            {
                Found = true;
                return node;
            }
        }
    }
}

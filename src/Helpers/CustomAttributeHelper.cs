/*
 * Resolves the field or property named by a lambda such as () => settings.UserName and reads its
 * custom attributes. Both attribute methods go through GetExpressionMember, so they share its
 * rule: only a plain member access is accepted, optionally boxed to object.
 */
using FluentValidation.Results;
using System.Linq.Expressions;
using System.Reflection;

namespace BackupClient.Core.Helpers;

public static class CustomAttributeHelper
{
    public static MemberInfo GetExpressionMember<T>(Expression<Func<T>> accessor)
    {
        var body = accessor.Body;
        // When T is object, a value-type member such as an int property is boxed, so the body
        // arrives as a Convert node wrapping the member access and must be unwrapped first.
        if (body is UnaryExpression unaryExpression
            && unaryExpression.NodeType == ExpressionType.Convert
            && unaryExpression.Type == typeof(object))
        {
            body = unaryExpression.Operand;
        }

        if (body is not MemberExpression memberExpression)
        {
            throw new ArgumentException(
                $"The provided expression contains a {body.GetType().Name} which is not supported."
                + " GetExpressionMember only supports simple member accessors (fields, properties) of an object.");
        }

        return memberExpression.Member;
    }

    public static IEnumerable<Attribute> GetExpressionCustomAttributes<T>(Expression<Func<T>> accessor)
    {
        return GetExpressionMember(accessor).GetCustomAttributes();
    }

    public static IEnumerable<TAttribute> GetExpressionCustomAttributes<T, TAttribute>(
        Expression<Func<T>> accessor,
        bool inherit = false)
        where TAttribute : Attribute
    {
        return GetExpressionMember(accessor).GetCustomAttributes<TAttribute>(inherit);
    }
}

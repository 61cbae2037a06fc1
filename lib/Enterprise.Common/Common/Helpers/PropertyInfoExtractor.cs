namespace Enterprise.Common.Helpers
{
	using System;
	using System.Linq.Expressions;
	using System.Reflection;

	/// <summary>
	/// Takes properties out of lambda expressions such as <c>() => Name</c> and <c>subset => subset.Name</c>.
	/// </summary>
	public static class PropertyInfoExtractor<T>
	{
		/// <summary>
		/// Name of the member that <paramref name="property" /> reads.
		/// </summary>
		public static string GetName(Expression<Func<T>> property)
		{
			return GetMember(property).Name;
		}

		/// <summary>
		/// The property of <typeparamref name="T" /> that <paramref name="property" /> reads.
		/// </summary>
		public static PropertyInfo GetInfo<TProperty>(Expression<Func<T, TProperty>> property)
		{
			var propertyInfo = GetMember(property) as PropertyInfo;
			if (propertyInfo == null)
			{
				throw new ArgumentException("Expression must read a property: " + property, "property");
			}

			return propertyInfo;
		}

		private static MemberInfo GetMember(LambdaExpression expression)
		{
			Expression body = expression.Body;
			var conversion = body as UnaryExpression;
			if (conversion != null && (conversion.NodeType == ExpressionType.Convert || conversion.NodeType == ExpressionType.ConvertChecked))
			{
				body = conversion.Operand;
			}

			var member = body as MemberExpression;
			if (member == null)
			{
				throw new ArgumentException("Expression must read a member: " + expression, "expression");
			}

			return member.Member;
		}
	}
}

namespace Enterprise.Common
{
	using System;
	using System.Linq.Expressions;

	/// <summary>
	/// Checks that take their names from expressions and anonymous objects.
	/// </summary>
	public static class AdvancedGuard
	{
		/// <summary>
		/// Throws <see cref="ArgumentNullException" /> naming the first property of <paramref name="values" />
		/// (an anonymous object such as <c>new { value }</c>) that is null.
		/// </summary>
		public static void CheckValuesNotNull(object values)
		{
			foreach (var property in values.GetType().GetProperties())
			{
				if (property.GetValue(values, null) == null)
				{
					throw new ArgumentNullException(property.Name);
				}
			}
		}

		/// <summary>
		/// Returns the value of the property, or throws <see cref="InvalidOperationException" /> naming it when it is null.
		/// </summary>
		public static T GetNotNullProperty<T>(Expression<Func<T>> property)
			where T : class
		{
			T value = property.Compile()();
			if (value == null)
			{
				var member = property.Body as MemberExpression;
				throw new InvalidOperationException(string.Format("Property '{0}' is not set.", member == null ? property.Body.ToString() : member.Member.Name));
			}

			return value;
		}
	}
}

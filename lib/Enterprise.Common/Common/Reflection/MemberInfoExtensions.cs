namespace Enterprise.Common.Reflection
{
	using System;
	using System.Reflection;

	/// <summary>
	/// Extensions of reflection types.
	/// </summary>
	public static class MemberInfoExtensions
	{
		/// <summary>
		/// The attribute of type <typeparamref name="TAttribute" /> on <paramref name="member" />, or null when there is none.
		/// </summary>
		[return: NullIsOk]
		public static TAttribute GetCustomAttribute<TAttribute>(this MemberInfo member)
			where TAttribute : Attribute
		{
			return (TAttribute)Attribute.GetCustomAttribute(member, typeof(TAttribute));
		}
	}
}

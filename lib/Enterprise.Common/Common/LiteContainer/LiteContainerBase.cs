namespace Enterprise.Common.LiteContainer
{
	using System;

	/// <summary>
	/// Base of the light containers: each registered object is created on first use, once, and handed to
	/// the content manager, which owns it from then on.
	/// </summary>
	public abstract class LiteContainerBase : ILiteContainer
	{
		private readonly ILiteContainerContentManager _contentManager;

		protected LiteContainerBase(ILiteContainerContentManager contentManager)
		{
			_contentManager = contentManager;
		}

		public void Dispose()
		{
			_contentManager.Dispose();
		}

		protected Func<T> RegisterSingleton<T>(Func<T> create)
		{
			var instance = new Lazy<T>(
				() =>
				{
					var content = create();
					_contentManager.Manage(content);
					return content;
				});

			return () => instance.Value;
		}
	}
}

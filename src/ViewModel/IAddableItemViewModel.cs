namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
	using System;

	/// <summary>
	/// Содержит информацию о ViewModel-е элемента коллекции, который можно добавить.
	/// </summary>
	public interface IAddableItemViewModel<T> : IModelBased<T>
	{
		bool CanBeAdded { get; }

		/// <summary>
		/// В случае успешной предварительной валидации и нормализации добавляемого значения возвращает <c>true</c>, иначе <c>false</c>.
		/// </summary>
		bool TryCommitAdding();

		event Action DataChanged;

		void Revalidate();
	}
}

/*
 * Base for view models that raise property-change notifications and expose per-property validation
 * through IDataErrorInfo and IValidable. Derived classes register validator delegates keyed by
 * property name through AddValidatedProperty. Every error-reporting member re-runs those delegates
 * on each access, so results are never cached. A validator returns ValidationSucceeded (empty) on
 * success or an error message otherwise. PropertyChanged subscriptions are guarded by a lock, and
 * the backing delegate starts as a no-op, and is set to it again on deserialization, so raising it
 * needs no null check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using Enterprise.Common;
using Enterprise.Common.Collections;
using Enterprise.Common.ExtensionAlgorithms;
using Enterprise.Common.Helpers;
using Enterprise.Configuration.Validation;

namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
	[Serializable]
	public abstract class ViewModelBase : INotifyPropertyChanged, IDataErrorInfo, IValidable
	{
		public static readonly string ValidationSucceeded = string.Empty;
		/// <summary>
		/// Keys are property names taken from the registering expression; Dictionary.Add throws on
		/// a duplicate key, so each property can be registered only once.
		/// </summary>
		private readonly Dictionary<string, Func<string>> _propertyValidators = new Dictionary<string, Func<string>>();
		/// <summary>
		/// Excluded from serialization, so subscribers are not serialized along with the view
		/// model.
		/// </summary>
		[field: NonSerialized]
		private PropertyChangedEventHandler _propertyChanged = Actions.DoNothing;
		private readonly object _propertyChangedEventSubscriptionsSync = new object();

		[OnDeserialized]
		private void OnDeserialized(StreamingContext context)
		{
			_propertyChanged = Actions.DoNothing;
		}

		/// <summary>
		/// event handler for notification of property changes
		/// </summary>
		public event PropertyChangedEventHandler PropertyChanged
		{
			add
			{
				lock (_propertyChangedEventSubscriptionsSync)
				{
					_propertyChanged += value;
				}
			}
			remove
			{
				lock (_propertyChangedEventSubscriptionsSync)
				{
					_propertyChanged -= value;
				}
			}
		}

		#region IValidable influenced methods and properties

		/// <summary>
		/// True when every validator returns null or empty; with no validators registered, All
		/// yields true.
		/// </summary>
		public bool IsValidationSucceeded
		{
			get
			{
				// ReSharper disable PossibleNullReferenceException
				return _propertyValidators.Values.All(validator => string.IsNullOrEmpty(validator()));
				// ReSharper restore PossibleNullReferenceException
			}
		}

		/// <summary>
		/// Runs every validator once and keeps each message that is not equal to string.Empty, in
		/// dictionary enumeration order.
		/// </summary>
		public virtual ValidationResult ValidationInformation
		{
			get
			{
				// ReSharper disable PossibleNullReferenceException

				string[] validationInformation =   
					_propertyValidators
						.Select(validator => validator.Value())
						.Where(errorMessage => errorMessage != string.Empty)
						.ToArray();

				return new ValidationResult(validationInformation);

				// ReSharper restore PossibleNullReferenceException
			}
		}

		string IDataErrorInfo.this[string columnName]
		{
			get
			{
				// For a column with no registered validator, the fallback lambda supplies
				// ValidationSucceeded, so bindings report no error for it.
				Func<string> validate = _propertyValidators.Get(columnName, () => ValidationSucceeded);
				// ReSharper disable PossibleNullReferenceException
				return validate();
				// ReSharper restore PossibleNullReferenceException
			}
		}

		/// <summary>
		/// Joins all non-empty messages with Environment.NewLine; for example, failing validators
		/// returning "A" and "B" give "A" + NewLine + "B", and no failures give an empty string.
		/// </summary>
		string IDataErrorInfo.Error
		{
			get
			{

				// ReSharper disable PossibleNullReferenceException

				return _propertyValidators.Values
					.Select(validator => validator())
					.Where(value => !string.IsNullOrEmpty(value))
					.JoinToString(Environment.NewLine);

				// ReSharper restore PossibleNullReferenceException
			}
		}

		#endregion

		/// <summary>
		/// Raises synchronously on the calling thread, under no lock.
		/// </summary>
		public void OnPropertyChanged(string propertyName)
		{
			// ReSharper disable PossibleNullReferenceException
			_propertyChanged(this, new PropertyChangedEventArgs(propertyName));
			// ReSharper restore PossibleNullReferenceException
		}

		/// <summary>Used instead of obsolete <see cref="OnPropertyChanged"/> method</summary>
		protected void OnThisPropertyChanged([CallerMemberName, NullIsOk] string propertyName = null)
		{
			// The compiler fills propertyName with the calling member's name, so a property setter
			// can call this without passing an argument.
			OnPropertyChanged(propertyName);
		}

		/// <summary>Registers a validator for the given property.</summary>
		/// <param name="property">Expression that selects the property.</param>
		/// <param name="isValid">Delegate returns <c>true</c> when the property is valid; otherwise <c>false</c>.</param>
		/// <param name="valueInvalidMessage">Message to be returned if the <paramref name="isValid" /> delegate returns <c>false</c>.</param>
		protected void AddValidatedProperty<T>(Expression<Func<T>> property, Func<bool> isValid, string valueInvalidMessage)
		{
			// Adapts a boolean check to a message validator: true maps to ValidationSucceeded and
			// false maps to valueInvalidMessage.
			AddValidatedProperty(property, () => isValid() ? ValidationSucceeded : valueInvalidMessage);
		}

		/// <summary>Registers a validator for the given property.</summary>
		/// <param name="property">Expression that selects the property.</param>
		/// <param name="validate">Method that returns message with validation error information</param>
		protected void AddValidatedProperty<T>(Expression<Func<T>> property, Func<string> validate)
		{
			AddValidatedPropertyCore(property, validate);
		}

		protected void RemoveAllValidatedProperties()
		{
			_propertyValidators.Clear();
			// Raising with a null name afterwards makes bindings re-query every property, so stale
			// error indicators disappear.
			OnPropertiesChanged();
		}

		protected void OnPropertiesChanged()
		{
            // A null property name tells WPF that all properties changed.
            _propertyChanged(this, new PropertyChangedEventArgs(null));
		}

        protected void InvokePropertyChanged<T>(Expression<Func<T>> property)
        {
            // The cast requires a member-access body such as () => Name; any other lambda body
            // throws InvalidCastException.
            var expression = (MemberExpression)property.Body;
            OnPropertyChanged(expression.Member.Name);
        }

        [System.Diagnostics.Conditional("DEBUG")]
		private void EnsurePropertyExists(string propertyName)
		{
			if (!string.IsNullOrEmpty(propertyName)) return;
		}

		private void AddValidatedPropertyCore<T>(Expression<Func<T>> property, Func<string> validate)
		{
			// A second registration under the same name throws from Dictionary.Add.
			string propertyName = PropertyInfoExtractor<T>.GetName(property);
			_propertyValidators.Add(propertyName, validate);
		}
	}
}

// Stand-in for Xamarin.Forms: the bindable property store with its propertyChanged callbacks, as the project uses it.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Xamarin.Forms
{
	public enum BindingMode { Default, TwoWay, OneWay, OneWayToSource, OneTime }

	public sealed partial class BindableProperty
	{
		public delegate void BindingPropertyChangedDelegate(BindableObject bindable, object oldValue, object newValue);
		public delegate bool ValidateValueDelegate(BindableObject bindable, object value);

		BindableProperty() { }

		public string PropertyName { get; private set; }
		public Type ReturnType { get; private set; }
		public Type DeclaringType { get; private set; }
		public object DefaultValue { get; private set; }
		public BindingMode DefaultBindingMode { get; private set; }
		internal BindingPropertyChangedDelegate PropertyChanged { get; private set; }

		/// <summary>
		/// validateValue is accepted but never stored or called, whereas Xamarin.Forms checks it on
		/// SetValue and throws for a rejected value.
		/// </summary>
		public static BindableProperty Create(string propertyName, Type returnType, Type declaringType, object defaultValue = null,
			BindingMode defaultBindingMode = BindingMode.OneWay, ValidateValueDelegate validateValue = null,
			BindingPropertyChangedDelegate propertyChanged = null)
		{
			if (defaultValue == null && returnType.IsValueType)
				defaultValue = Activator.CreateInstance(returnType);
			return new BindableProperty
			{
				PropertyName = propertyName,
				ReturnType = returnType,
				DeclaringType = declaringType,
				DefaultValue = defaultValue,
				DefaultBindingMode = defaultBindingMode,
				PropertyChanged = propertyChanged,
			};
		}
	}

	public abstract partial class BindableObject : INotifyPropertyChanged
	{
		readonly Dictionary<BindableProperty, object> values = new Dictionary<BindableProperty, object>();
		object bindingContext;

		public event PropertyChangedEventHandler PropertyChanged;
		public event PropertyChangingEventHandler PropertyChanging;
		public event EventHandler BindingContextChanged;

		public object BindingContext
		{
			get => bindingContext;
			set
			{
				if (bindingContext == value)
					return;
				bindingContext = value;
				OnBindingContextChanged();
			}
		}

		protected virtual void OnBindingContextChanged() => BindingContextChanged?.Invoke(this, EventArgs.Empty);

		public object GetValue(BindableProperty property)
		{
			if (property == null)
				throw new ArgumentNullException(nameof(property));
			return values.TryGetValue(property, out var value) ? value : property.DefaultValue;
		}

		public void SetValue(BindableProperty property, object value)
		{
			if (property == null)
				throw new ArgumentNullException(nameof(property));
			var oldValue = GetValue(property);
			if (Equals(oldValue, value) && values.ContainsKey(property))
				return;
			OnPropertyChanging(property.PropertyName);
			values[property] = value;
			OnPropertyChanged(property.PropertyName);
			property.PropertyChanged?.Invoke(this, oldValue, value);
		}

		/// <summary>
		/// In Xamarin.Forms, IsSet is false again after ClearValue; here the default is stored, so
		/// IsSet stays true.
		/// </summary>
		public void ClearValue(BindableProperty property) => SetValue(property, property.DefaultValue);

		public bool IsSet(BindableProperty property) => values.ContainsKey(property);

		protected virtual void OnPropertyChanging([CallerMemberName] string propertyName = null) =>
			PropertyChanging?.Invoke(this, new PropertyChangingEventArgs(propertyName));

		protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) =>
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
	}
}

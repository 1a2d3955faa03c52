/*
 * Freezable holder whose Data and DataContext dependency properties can be bound from XAML
 * resources, since a Freezable placed in resources gets an inheritance context that ordinary
 * objects lack.
 */
using System.Windows;

namespace SyriZa.Model.Helpers
{
	public class BindingProxy : Freezable
	{
		/// <summary>
		/// Freezable requires this factory for cloning and freezing; it returns a new empty proxy.
		/// </summary>
		protected override Freezable CreateInstanceCore()
		{
			return new BindingProxy();
		}

		public static readonly DependencyProperty DataProperty = DependencyProperty.Register("Data", typeof(object), typeof(BindingProxy), new UIPropertyMetadata(null));
		public static readonly DependencyProperty DataContextProperty = DependencyProperty.Register("DataContext", typeof(object), typeof(BindingProxy), new UIPropertyMetadata(null));

		public object Data
		{
			get { return GetValue(DataProperty); }
			set { SetValue(DataProperty, value); }
		}

		public object DataContext
		{
			get { return GetValue(DataContextProperty); }
			set { SetValue(DataContextProperty, value); }
		}
	}
}

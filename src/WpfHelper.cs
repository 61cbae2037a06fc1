/*
 * Visual tree search helpers. FindChild walks down depth first for the first element of type T
 * with a matching Name. HasDirectOrIndirectParentOfType walks up, preferring logical or content
 * parents and falling back to the visual parent.
 */
namespace Enterprise.Ui.Mmc.Presentation
{
	using System;
	using System.Windows;
	using System.Windows.Media;
	using Enterprise.Common;

	public static class WpfHelper
	{
		[NullIsOk]
		public static T FindChild<T>(DependencyObject parent, string childName) where T : DependencyObject
		{
			if (parent == null)
			{
				return null;
			}

			// The given element is tested first, so it can itself be the result. A null or empty
			// name matches any T, and a T that is not a FrameworkElement matches whatever the
			// name.
			var child = parent as T;
			if (child != null)
			{
				// An element of the type with another name is passed over, and its children are searched.
				var frameworkElement = parent as FrameworkElement;
				if (String.IsNullOrEmpty(childName) || frameworkElement == null || frameworkElement.Name == childName)
				{
					return child;
				}
			}

			// Each child subtree is searched fully before the next child by index, and the first
			// hit is returned. The result is null if nothing matches.
			int numberOfChildren = VisualTreeHelper.GetChildrenCount(parent);
			for (int i = 0; i < numberOfChildren; i++)
			{
				var childElement = FindChild<T>(VisualTreeHelper.GetChild(parent, i), childName);
				if (childElement != null)
				{
					return childElement;
				}
			}

			return null;
		}

		public static T FindChild<T>(DependencyObject parent) where T : DependencyObject
		{
			// The empty name matches the first T found, including parent itself.
			return FindChild<T>(parent, string.Empty);
		}

		/// <summary>
		/// Only ancestors are checked, not the element itself.
		/// </summary>
		public static bool HasDirectOrIndirectParentOfType<T>(this DependencyObject child) where T : DependencyObject
		{
			return TryFindParent<T>(child) != null;
		}

		private static DependencyObject GetParentObject(this DependencyObject child)
		{
			var contentElement = child as ContentElement;

			if (contentElement != null)
			{
				// A ContentElement uses its content parent, then its FrameworkContentElement
				// logical parent. If it has neither, null is returned with no visual fallback.
				var parent = ContentOperations.GetParent(contentElement);
				if (parent != null)
				{
					return parent;
				}

				var fce = contentElement as FrameworkContentElement;
				return fce != null ? fce.Parent : null;
			}

			var frameworkElement = child as FrameworkElement;
			if (frameworkElement != null)
			{
				var parent = frameworkElement.Parent;
				if (parent != null)
				{
					return parent;
				}
			}

			// if it's not a ContentElement/FrameworkElement, rely on VisualTreeHelper
			return VisualTreeHelper.GetParent(child);
		}

		private static T TryFindParent<T>(this DependencyObject child) where T : DependencyObject
		{
			// Recursion climbs one parent per call and stops at the first ancestor assignable to
			// T, or returns null at the root.
			var parentObject = GetParentObject(child);

			if (parentObject == null)
			{
				return null;
			}

			//check if the parent matches the type we're looking for
			var parent = parentObject as T;
			if (parent == null)
			{
				parent = TryFindParent<T>(parentObject);
			}
			
			return parent;
		}
	}
}

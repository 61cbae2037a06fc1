/*
 * Code-behind for the template editor view; its constructor only loads the XAML-defined content
 * through InitializeComponent.
 */
#region Usings

using System.Windows.Controls;

#endregion

namespace Enterprise.Ui.Mmc.Presentation.Dialogs.MailTemplateEditor
{
	/// <summary>
	/// Interaction logic for TemplateEditorView.xaml
	/// </summary>
	public sealed partial class TemplateEditorView: UserControl
	{
		public TemplateEditorView()
		{
			InitializeComponent();
		}
	}
}

/*
 * Code-behind for the navigation window content that keeps keyboard focus on a usable navigation
 * button. The constructor attaches one handler to the enabled-state changes of the Back, Next and
 * Cancel buttons. When the focused button becomes disabled, focus moves to the first enabled
 * button in that fixed order. It also registers a bool dependency property that defaults to false.
 */
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace Enterprise.Ui.Mmc.Presentation.Navigation.View
{
    /// <summary>
    /// Interaction logic for NavigationWindowContent.xaml
    /// </summary>
    public partial class NavigationWindowContent
    {
        public NavigationWindowContent()
        {
            InitializeComponent();

            BackButton.IsEnabledChanged += OnNavigationButtonIsEnabledChanged;
            NextButton.IsEnabledChanged += OnNavigationButtonIsEnabledChanged;
            CancelButton.IsEnabledChanged += OnNavigationButtonIsEnabledChanged;

            // Order sets priority: if Back is disabled while focused and Next is enabled, Next
            // gets focus; if no button is enabled, focus is left as is.
            _buttonPrioritySequence = new[] { BackButton, NextButton, CancelButton };
        }

        public bool IsShownInPiw
        {
            private get { return (bool)GetValue(IsShownInPiwProperty); }
            set { SetValue(IsShownInPiwProperty, value); }
        }

        private void OnNavigationButtonIsEnabledChanged(object sender, DependencyPropertyChangedEventArgs args)
        {
            var disabledButtonWithFocus = (Button)sender;
            // Only a button that has just become disabled while holding focus needs a new focus
            // target.
            if (disabledButtonWithFocus.IsEnabled || !disabledButtonWithFocus.IsFocused)
            {
                return;
            }
            var newFocusTarget = _buttonPrioritySequence.FirstOrDefault(button => button.IsEnabled);
            newFocusTarget?.Focus();
        }

        public static readonly DependencyProperty IsShownInPiwProperty =
            DependencyProperty.Register(nameof(IsShownInPiw), typeof(bool), typeof(NavigationWindowContent),
                new PropertyMetadata(false));

        private readonly Button[] _buttonPrioritySequence;
    }
}

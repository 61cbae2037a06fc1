/*
 * Shows a help topic when F1 is pressed. KeyboardHandleCommand receives the key event arguments.
 * For F1 it reads the HelpTopic attached property from the element that raised the event and
 * passes that topic to the IHelpPresenter.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Enterprise.Common;
using Enterprise.Ui.Mmc.HelpPresenting;
using Enterprise.Ui.Mmc.Presentation.AttachedBehaviour.AttachedProperties;
using Enterprise.Ui.Mmc.Presentation.Commands;

namespace Enterprise.Ui.Mmc.Presentation.ViewModel
{
    public sealed class HelpExecuter : IHelpExecuter
    {
        private readonly IHelpPresenter _helpPresenter;
        private const Key HelpKey = Key.F1;

        public HelpExecuter(IHelpPresenter helpPresenter)
        {
            _helpPresenter = helpPresenter;
            KeyboardHandleCommand = new CommandSkeleton(KeyboardKeyHandler);
        }

        #region Implementation of IHelpExecuter

        public ICommand KeyboardHandleCommand { get; private set; }

        private void KeyboardKeyHandler(object state)
        {
            // Any command parameter other than KeyEventArgs makes the cast give null, which is
            // handed to Guard.GetNotNull along with a NotSupportedException factory.
            var keyEventArgs = Guard.GetNotNull<KeyEventArgs, NotSupportedException>(
                                                                                    state as KeyEventArgs,
                                                                                    () => new NotSupportedException("state must be of " + typeof (KeyEventArgs) + " type")
                                                                                    );
            if (keyEventArgs.Key == HelpKey)
            {
                // Handled becomes true only when a topic was shown, so an F1 press on an element
                // without a topic keeps routing.
                keyEventArgs.Handled = TryShowHelp(keyEventArgs);
            }
        }

        #endregion

        private bool TryShowHelp(KeyEventArgs eventArgs)
        {
            var dependencyObj = eventArgs.OriginalSource as DependencyObject;
            if (dependencyObj == null)
            {
                return false;
            }

            // The element is the event's original source, not the control the command is attached
            // to; a missing or empty topic makes TryShowHelp return false.
            var topic = (string) dependencyObj.GetValue(HelpTopic.HelpTopicProperty);
            if (String.IsNullOrEmpty(topic))
            {
                return false;
            }

            _helpPresenter.ShowHelpTopic(topic);
            return true;
        }
    }
}

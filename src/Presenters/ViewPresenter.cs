/*
 * Switches the displayed view by view model. Each view model key maps to a factory. Present looks
 * up the factory for the given view model, builds a new control on every call, stores it in
 * CurrentControl and raises the property change. The second constructor turns IViewFactory pairs
 * into the same kind of dictionary.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Enterprise.Common;
using Enterprise.Ui.Mmc.Presentation.Dialogs;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

namespace Enterprise.Ui.Mmc.Presentation.Presenters
{
    public sealed class ViewPresenter : ViewModelBase, IViewPresenter, ISwitchableView
    {
        private readonly IDictionary<object, Func<FrameworkElement>> _factories;

        public ViewPresenter(IDictionary<object, Func<FrameworkElement>> factories)
        {
            _factories = factories;
        }

        public ViewPresenter(IEnumerable<KeyValuePair<object, IViewFactory>> factories)
            : this(Convert(factories))
        {
        }

        public FrameworkElement CurrentControl { get; private set; }

        public void Present(object viewModel)
        {
            // Lookup uses the dictionary's own key comparer; for the converted dictionary that is
            // the default equality of the view model objects.
            if (!_factories.TryGetValue(viewModel, out var uiElementCreator))
            {
                throw new ArgumentOutOfRangeException(string.Format("ViewModel {0} not found.", viewModel));
            }
            // A null control from a factory raises ContractViolationException instead of being
            // shown.
            CurrentControl = uiElementCreator().GetNotNull(() => new ContractViolationException("uiElementCreator() return null"));
            InvokePropertyChanged(() => CurrentControl);
        }

        private static IDictionary<object, Func<FrameworkElement>> Convert(IEnumerable<KeyValuePair<object, IViewFactory>> factories)
        {
            // ToDictionary throws on duplicate view model keys; CreateView is deferred until
            // Present invokes the delegate.
            return factories.Select(pair => new
                                            {
                                                ViewModel = pair.Key,
                                                ViewFactory = new Func<FrameworkElement>(() => pair.Value.CreateView())
                                            }
            ).ToDictionary(pair => pair.ViewModel, pair => pair.ViewFactory);
        }
    }
}

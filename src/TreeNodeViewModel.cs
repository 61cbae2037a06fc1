using Enterprise.Common;

using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Linq;

using Enterprise.Common.Aop;
using Enterprise.Common.Collections;
using Enterprise.Ui.Mmc.Presentation.ViewModel;

using System;

namespace Enterprise.Ui.Mmc.Presentation
{
    /// <summary>
    /// Узел древовидного списка.
    /// </summary>
    /// <typeparam name="T">T must be a type derived from <see cref="TreeNodeViewModel{T, TChecked}"/></typeparam>
    /// <typeparam name="TChecked">The type of the underlying IsChecked value.</typeparam>
    public abstract class TreeNodeViewModel<T, TChecked>: ViewModelBase
        where T: TreeNodeViewModel<T, TChecked>
    {
        /// <param name="text">
        /// Текст узла.
        /// </param>
        /// <param name="nodes">
        /// Дочерние узлы.
        /// </param>
        protected TreeNodeViewModel([NotEmpty] string text, IEnumerable<T> nodes)
        {
            Text = text;
            _nodes = new ObservableCollection<T>();
            Nodes.SubscribeToCollectionChanged(node =>
            {
                node.IsCheckedChanged += InvokeIsCheckedChanged;
                node.IsSelectedChanged += InvokeIsSelectedChanged;
            }, node =>
                {
                    node.IsCheckedChanged -= InvokeIsCheckedChanged;
                    node.IsSelectedChanged -= InvokeIsSelectedChanged;
                },
                () =>
                    {
                        InvokeIsCheckedChanged();
                        InvokeIsSelectedChanged();
                    });
            Nodes.AddRange(nodes);
        }

        /// <summary>
        /// Text показывается в узле.
        /// </summary>
        public string Text
        {
            get { return _text; }
            set
            {
                Guard.CheckNotEmpty(value, "Text");

                if (_text == value) return;

                _text = value;
                InvokePropertyChanged(() => Text);
            }
        }

        /// <summary>
        /// Список потомков этого узла.
        /// </summary>
        public ObservableCollection<T> Nodes
        {
            [DisableAllConstraints(Reason = "PostSharp тормозит на generic-методах, тут это важно")]
            get { return _nodes; }
        }

        /// <summary>
        /// Признак того, что узел развернут в древовидном списке.
        /// </summary>
        public bool IsExpanded
        {
            get { return _isExpanded; }
            set
            {
                if (_isExpanded != value)
                {
                    _isExpanded = value;
                    InvokePropertyChanged(() => IsExpanded);
                }
            }
        }

        /// <summary>
        /// Признак того, что узел выбран в древовидном списке.
        /// </summary>
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                if (IsSelected == value) return;

                _isSelected = value;
                InvokeIsSelectedChanged();
            }
        }

        /// <summary>
        /// Выбранный узел.
        /// </summary>
        public T SelectedNode
        {
            [NullIsOk]
            get
            {
                return IsSelected
                    ? (T)this
                    : (from childNode in Nodes
                       where childNode.SelectedNode != null
                       from selectedChildNode in new[] { childNode.SelectedNode }
                       select selectedChildNode)
                          .FirstOrDefault();
            }
        }

        /// <summary>
        /// Признак доступности узла.
        /// </summary>
        public bool IsEnabled
        {
            get { return _isEnabled; }
            set
            {
                if (IsEnabled == value) return;

                _isEnabled = value;
                InvokePropertyChanged(() => IsEnabled);
            }
        }

        /// <summary>
        /// Разворачивает узел и всех его потомков.
        /// </summary>
        public void ExpandAll()
        {
            IsExpanded = true;
            Nodes.ForEach(node => node.ExpandAll());
        }

        /// <summary>
        /// Сворачивает узел и всех его потомков.
        /// </summary>
        public void CollapseAll()
        {
            IsExpanded = false;
            Nodes.ForEach(node => node.CollapseAll());
        }

        /// <summary>
        /// Сообщает об изменении  <see cref="IsChecked"/>.
        /// </summary>
        public event Action IsCheckedChanged = Actions.DoNothing;

        /// <summary>
        /// Сообщает об изменении <see cref="IsChecked"/> в самом узле,
        /// а значит, что все его поддеревья должны смениться подобным образом.
        /// </summary>
        public event Action ThisNodeIsCheckedChanged = Actions.DoNothing;

        /// <summary>
        /// Сообщает об изменении  <see cref="IsSelected"/>.
        /// </summary>
        public event Action IsSelectedChanged = Actions.DoNothing;

        /// <summary>
        /// Состояние отметки узла.
        /// </summary>
        public abstract TChecked IsChecked { get; set; }

        /// <summary>
        /// Сообщает об изменении <see cref="IsChecked"/>.
        /// </summary>
        protected void InvokeIsCheckedChanged()
        {
            IsCheckedChanged();
            InvokePropertyChanged(() => IsChecked);
        }

        /// <summary>
        /// Сообщает об изменении <see cref="IsChecked"/> в самом узле.
        /// </summary>
        protected void InvokeThisNodeIsCheckedChanged()
        {
            ThisNodeIsCheckedChanged();
            InvokePropertyChanged(() => IsChecked);
        }

        private void InvokeIsSelectedChanged()
        {
            IsSelectedChanged();
            InvokePropertyChanged(() => IsSelected);
        }

        private readonly ObservableCollection<T> _nodes;

        private bool _isExpanded;
        private bool _isSelected;
        private string _text;

        private bool _isEnabled = true;
    }
}

/*
 * A disposable result pane that exposes its WPF element and a refresh call.
 */
using System;
using System.Windows;

namespace Enterprise.Ui.Mmc.Presentation
{
    public interface IResultPane : IDisposable
    {
        UIElement Pane { get; }

        void Refresh();
    }
}

using System;
using System.Windows.Input;

namespace Drabevex.Ui.Contracts
{
    /// <summary>
    /// Command over a typed execute delegate. The commands pass async lambdas, so Execute returns
    /// before their work is done. A null parameter becomes default(T), so value-type commands
    /// (CultureInfoKey, UiThemeMode) can run without one.
    /// </summary>
    public class DelegateCommand<T> : ICommand
    {
        private readonly Action<T>? _execute;
        private readonly Func<T, bool>? _canExecute;

        public DelegateCommand(Action<T>? execute, Func<T, bool>? canExecute = null)
        {
            _execute = execute;
            _canExecute = canExecute;
        }

        public event EventHandler? CanExecuteChanged;

        public bool CanExecute(object? parameter) => _canExecute?.Invoke(ToT(parameter)) ?? true;

        public void Execute(object? parameter) => _execute?.Invoke(ToT(parameter));

        public void RaiseCanExecuteChanged() => CanExecuteChanged?.Invoke(this, EventArgs.Empty);

        private static T ToT(object? parameter) => parameter is null ? default! : (T)parameter;
    }
}

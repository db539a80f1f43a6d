/*
 * Adapts parameterless actions to the generic command by wrapping them in lambdas that ignore the
 * parameter; null arguments stay null.
 */
using System;

namespace Drabevex.Ui.Contracts
{
    public class DelegateCommand : DelegateCommand<object>
    {
        public DelegateCommand(Action execute, Func<bool>? canExecute = null)
            : base(
                execute is null ? null : _ => execute(),
                canExecute is null ? null : _ => canExecute())
        { }
    }
}

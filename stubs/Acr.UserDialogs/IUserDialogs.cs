// Stand-in for Acr.UserDialogs: the dialog service interface the app's view models use.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Acr.UserDialogs;

/// <summary>
/// Holds only three of the library interface's dialog methods.
/// </summary>
public interface IUserDialogs
{
    Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null);

    IProgressDialog Loading(string title = null, Action onCancel = null, string cancelText = null, bool show = true);

    Task<bool> ConfirmAsync(ConfirmConfig config, CancellationToken? cancelToken = null);
}

public interface IProgressDialog : IDisposable
{
    string Title { get; set; }

    bool IsShowing { get; }

    void Show();

    void Hide();
}

public class ConfirmConfig
{
    public string Title { get; set; }

    public string Message { get; set; }

    public string OkText { get; set; }

    public string CancelText { get; set; }
}

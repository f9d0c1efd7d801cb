// Stand-in for Acr.UserDialogs: dialogs shown as lines on standard output; confirmations answered on standard input.
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Acr.UserDialogs;

internal sealed class ConsoleUserDialogs : IUserDialogs
{
    /// <summary>
    /// The task completes as soon as the line is printed, where the library's alert completes only
    /// once the user dismisses it; okText is ignored.
    /// </summary>
    public Task AlertAsync(string message, string title = null, string okText = null, CancellationToken? cancelToken = null)
    {
        if (cancelToken?.IsCancellationRequested == true)
        {
            return Task.FromCanceled(cancelToken.Value);
        }

        Console.Out.WriteLine($"Alert: {WithTitle(title, message)}");
        return Task.CompletedTask;
    }

    /// <summary>
    /// onCancel and cancelText are ignored: this console dialog shows no cancel button, unlike the
    /// library's, which calls onCancel when that button is pressed.
    /// </summary>
    public IProgressDialog Loading(string title = null, Action onCancel = null, string cancelText = null, bool show = true)
    {
        var dialog = new ConsoleProgressDialog(title);
        if (show)
        {
            dialog.Show();
        }

        return dialog;
    }

    /// <summary>
    /// Modal: reads one answer line synchronously on the calling thread; only "yes" or "y" confirms.
    /// </summary>
    public Task<bool> ConfirmAsync(ConfirmConfig config, CancellationToken? cancelToken = null)
    {
        if (config == null)
        {
            throw new ArgumentNullException(nameof(config));
        }

        if (cancelToken?.IsCancellationRequested == true)
        {
            return Task.FromCanceled<bool>(cancelToken.Value);
        }

        Console.Out.WriteLine($"Confirm: {WithTitle(config.Title, config.Message)} (yes/no)");
        var answer = Console.In.ReadLine()?.Trim();
        var confirmed = string.Equals(answer, "yes", StringComparison.OrdinalIgnoreCase)
            || string.Equals(answer, "y", StringComparison.OrdinalIgnoreCase);
        return Task.FromResult(confirmed);
    }

    private static string WithTitle(string title, string message) =>
        string.IsNullOrEmpty(title) ? message : $"{title}: {message}";
}

internal sealed class ConsoleProgressDialog : IProgressDialog
{
    private readonly object gate = new object();
    private string title;
    private bool isShowing;

    public ConsoleProgressDialog(string title)
    {
        this.title = title;
    }

    public string Title
    {
        get => title;
        set
        {
            lock (gate)
            {
                if (value == title)
                {
                    return;
                }

                title = value;
                if (isShowing)
                {
                    Print();
                }
            }
        }
    }

    public bool IsShowing => isShowing;

    public void Show()
    {
        lock (gate)
        {
            if (isShowing)
            {
                return;
            }

            isShowing = true;
            Print();
        }
    }

    public void Hide()
    {
        lock (gate)
        {
            if (!isShowing)
            {
                return;
            }

            isShowing = false;
            Console.Out.WriteLine("Loading done");
        }
    }

    public void Dispose() => Hide();

    private void Print() => Console.Out.WriteLine($"Loading: {title}");
}

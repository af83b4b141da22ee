/*
 * Lets callers open and close the installer UI and run code on its UI thread.
 */
using System;

namespace UWDBootstrapper_Common
{
    public interface IInteractionService
    {
        void CloseUI();

        void OpenUI();

        void RunOnUIThread(Action body);
    }
}

// Part of the host: a stand-in for the phone platform head (headless Xamarin.Forms) that starts the app here.
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace DrPrescription.Host
{
    public enum HostDialogKind
    {
        Alert,
        ActionSheet,
        Prompt
    }

    /// <summary>
    /// An alert, action sheet or prompt that a page showed (DisplayAlert, DisplayActionSheet,
    /// DisplayPromptAsync). It stays open until it is answered, as on a phone.
    /// </summary>
    public sealed class HostDialog
    {
        readonly AlertArguments alert;
        readonly ActionSheetArguments sheet;
        readonly PromptArguments prompt;

        internal HostDialog(Page page, AlertArguments alert)
        {
            Page = page;
            Kind = HostDialogKind.Alert;
            this.alert = alert;
            Title = alert.Title;
            Message = alert.Message;
            Accept = alert.Accept;
            Cancel = alert.Cancel;
            Buttons = new string[0];
        }

        internal HostDialog(Page page, ActionSheetArguments sheet)
        {
            Page = page;
            Kind = HostDialogKind.ActionSheet;
            this.sheet = sheet;
            Title = sheet.Title;
            Cancel = sheet.Cancel;
            Destruction = sheet.Destruction;
            Buttons = sheet.Buttons == null ? new string[0] : sheet.Buttons.ToArray();
        }

        internal HostDialog(Page page, PromptArguments prompt)
        {
            Page = page;
            Kind = HostDialogKind.Prompt;
            this.prompt = prompt;
            Title = prompt.Title;
            Message = prompt.Message;
            Accept = prompt.Accept;
            Cancel = prompt.Cancel;
            Buttons = new string[0];
        }

        public Page Page { get; private set; }
        public HostDialogKind Kind { get; private set; }
        public string Title { get; private set; }
        public string Message { get; private set; }
        public string Accept { get; private set; }
        public string Cancel { get; private set; }
        public string Destruction { get; private set; }
        public string[] Buttons { get; private set; }
        public bool IsAnswered { get; private set; }

        /// <summary>
        /// Taps the alert's accept button (true) or its cancel button (false); a prompt is
        /// cancelled with false.
        /// </summary>
        public void Answer(bool accept)
        {
            if (Kind == HostDialogKind.ActionSheet)
            {
                Answer(accept ? Destruction : Cancel);
                return;
            }
            Close();
            if (Kind == HostDialogKind.Alert)
            {
                alert.SetResult(accept);
            }
            else if (!accept)
            {
                prompt.SetResult(null);
            }
            else
            {
                throw new InvalidOperationException("A prompt is answered with its text.");
            }
        }

        /// <summary>
        /// Taps a button of an action sheet, or types the text of a prompt and accepts it.
        /// </summary>
        public void Answer(string text)
        {
            Close();
            if (Kind == HostDialogKind.ActionSheet)
            {
                sheet.SetResult(text);
            }
            else if (Kind == HostDialogKind.Prompt)
            {
                prompt.SetResult(text);
            }
            else
            {
                alert.SetResult(text == Accept);
            }
        }

        void Close()
        {
            if (IsAnswered)
            {
                throw new InvalidOperationException("The dialog was already answered.");
            }
            IsAnswered = true;
        }

        public override string ToString()
        {
            return Kind + ": " + Title + " | " + Message;
        }
    }
}

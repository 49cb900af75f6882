using System.Windows.Input;
using DrPrescription.Resources;

namespace DrPrescription.ViewModels
{
    /// <summary>
    /// The binding context of AboutPage: its title and the command of its "Learn more" button.
    /// </summary>
    public class AboutViewModel
    {
        public AboutViewModel()
        {
            Title = AppResource.MenuAbout;
        }

        public string Title { get; }

        /// <summary>
        /// No file names what "Learn more" opens, so the button has no command.
        /// </summary>
        public ICommand OpenWebCommand { get; }
    }
}

namespace DrPrescription.Models
{
    /// <summary>
    /// A language of the menu's picker: Id is the LanguageId kept in Settings, ShortName the
    /// culture name passed to App.ReloadApp.
    /// </summary>
    public class Language
    {
        public int Id { get; set; }

        public string DisplayName { get; set; }

        public string ShortName { get; set; }
    }
}

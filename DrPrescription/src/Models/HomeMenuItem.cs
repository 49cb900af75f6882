namespace DrPrescription.Models
{
    /// <summary>
    /// One entry of the side menu: the page type it opens, its icon and its title.
    /// </summary>
    public class HomeMenuItem
    {
        public MenuItemType Id { get; set; }

        public string Icon { get; set; }

        public string Title { get; set; }
    }
}

namespace DrPrescription.Models
{
    /// <summary>
    /// The item kept by the data stores of Services/, looked up by its string Id.
    /// </summary>
    public class Item
    {
        public string Id { get; set; }

        public string Text { get; set; }

        public string Description { get; set; }
    }
}

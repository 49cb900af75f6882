namespace DrPrescription.Services
{
    /// <summary>
    /// The store App registers when UseMockDataStore is off. It keeps its items in memory like
    /// MockDataStore and calls no backend (App.WhiteBackendUrl).
    /// </summary>
    public class WhiteDataStore : MockDataStore
    {
    }
}

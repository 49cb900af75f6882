namespace DrPrescription.Presenters
{
    /// <summary>
    /// The view that HealthManagerPresenter serves. The presenter calls nothing on it, so it
    /// asks nothing of the pages that implement it.
    /// </summary>
    public interface IHealthManagerView
    {
    }
}

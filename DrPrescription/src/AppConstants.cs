namespace DrPrescription
{
    /// <summary>
    /// The store's product ids and the installed database's version and name.
    /// </summary>
    public static class AppConstants
    {
        #region Database

        /// <summary>
        /// Kept in one place, in the current model's AppConstants.
        /// </summary>
        public const int NewDbVersion = DrPrescription.Domain.Models.AppConstants.NewDbVersion;
        public const string NewDbName = DrPrescription.Domain.Models.AppConstants.NewDbName;

        #endregion Database

        #region Products

        /// <summary>
        /// The same ids are in the AddOn rows of the shipped database.
        /// </summary>
        public const string ActivateRestoreDataProductId = "drprescription.restoredata";
        public const string RemoveAdsProductId = "drprescription.removeads";
        public const string ActivateFullVersionProductId = "drprescription.fullversion";
        public const string SubOneMonthProductId = "drprescription.sub.onemonth";
        public const string SubThreeMonthsProductId = "drprescription.sub.threemonths";
        public const string SubSixMonthsProductId = "drprescription.sub.sixmonths";
        public const string SubOneYearProductId = "drprescription.sub.oneyear";

        #endregion Products
    }
}

using System;

namespace DrPrescription.Domain.Models.dbV0001
{
    /// <summary>
    /// Shared constants for this model namespace.
    /// </summary>
    class AppConstants
    {
        public static String DbName
        {
            get
            {
                // File name of the version 1 local database this model set uses.
                return "MyHealth0001.db";
            }
        }
    }
}

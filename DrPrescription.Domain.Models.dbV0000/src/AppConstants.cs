/*
 * Supplies the database file name through a read-only static property; every read returns the same
 * literal.
 */
using System;

namespace DrPrescription.Domain.Models.dbV0000
{
    class AppConstants
    {
        public static String DbName
        {
            get
            {
                return "MyHealth0000.db";
            }
        }
    }
}

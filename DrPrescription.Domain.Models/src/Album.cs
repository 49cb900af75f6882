/*
 * Holds one album row as a plain data object, and its attributes tell the data layer which
 * properties are columns and that Photos is a relationship. AlbumId and Name keep backing fields,
 * and the other properties are auto-properties.
 */
using System;
using SpeedyMVP.Infrastructure.Models;
using System.Collections.Generic;
using SpeedyData.AutoQueries.Mappings.Attributes;

namespace DrPrescription.Domain.Models
{
    /// <summary>
    /// Maps to the "Album" table: a named set of photos tied to a patient and to a prescription, a
    /// medical report or an event.
    /// </summary>
    [Table("Album")]

    public class Album : EntityBase
    {

        #region Fields

        private Int32 m_albumId;
        private String m_name;
        #endregion

        #region Constructors

        public Album()
        {
        }

        #endregion

        #region Properties

        [Column("AlbumId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public Int32 AlbumId
        {
            get
            {
                return m_albumId;
            }
            set
            {
                // Returns early when the value is unchanged. No change notification is raised on
                // either path.
                if(m_albumId == value) 
                {
                    return;
                }
                    
                m_albumId = value;
            }
        }
        [Column]
        public String Name
        {
            get
            {
                return m_name;
            }
            set
            {
                // String == compares text by ordinal value, so equal text or two nulls skip the
                // assignment.
                if(m_name == value) 
                {
                    return;
                }
                    
                m_name = value;
            }
        }
        /// <summary>
        /// The link ids are non-nullable ints, so an unset link reads 0, not null.
        /// </summary>
        [Column]
        public Int32 PrescriptionId
        {
            get;
            set;
        }
        [Column]
        public Int32 PatientId
        {
            get;
            set;
        }
        [Column]
        public Int32 MedReportId
        {
            get;
            set;
        }
        [Column]
        public Int32 EventId
        {
            get;
            set;
        }
        /// <summary>
        /// Has no initializer, so it is null until code sets it or the data layer fills it.
        /// </summary>
        [Relationship]
        public List<Photo> Photos
        {
            get;
            set;
        }
	    #endregion
        #region Methods

        protected override void Validate()
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}

/*
 * Holds one picture as a row of the Photo table. The Column attributes map each property to a
 * column. PhotoId is the auto-incremented primary key. Picture carries the raw image bytes
 * alongside their pixel width and height.
 */
using System;
using System.Runtime.Serialization;
using SpeedyData.AutoQueries.Mappings.Attributes;
using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models
{
    [Table("Photo")]
    public class Photo : EntityBase
    {
        /// <summary>
        /// The Picture setter compares this field by reference, so a new array with identical bytes
        /// still replaces it.
        /// </summary>
        private byte[] m_picture;
        private int m_photoId;
        private string m_name;

        public Photo()
        {
        }

        [Column("PhotoId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public int PhotoId
        {
            get { return m_photoId; }
            set
            {
                if (m_photoId == value)
                {
                    return;
                }

                m_photoId = value;
            }
        }

        [Column]
        public int AlbumId
        {
            get;
            set;
        }

        [Column]
        public string Name
        {
            get { return m_name; }
            set
            {
                // String == compares by value, so assigning an equal name is simply skipped; no
                // other side effect depends on it.
                if (m_name == value)
                {
                    return;
                }

                m_name = value;
            }
        }

        [Column]
        public int PixelWidth
        {
            get;
            set;
        }

        [Column]
        public int PixelHeight
        {
            get;
            set;
        }

        /// <summary>
        /// IgnoreDataMember keeps the byte array out of DataContract serialization while Column
        /// still maps it to the table.
        /// </summary>
        [Column]
        [IgnoreDataMember]
        public byte[] Picture
        {
            get { return m_picture; }
            set
            {
                if (m_picture == value)
                {
                    return;
                }

                m_picture = value;
            }
        }

        protected override void Validate()
        {
            throw new NotImplementedException();
        }
    }
}

/*
 * Photo entity for a vehicle make, mapped to the CopyOfPhoto table rather than a table named after
 * the class. It repeats the Photo columns and adds VehicleMakeId; PhotoId, Name and Picture are
 * backed by private fields whose setters skip assignment when the value is unchanged.
 */
using System;
using System.Runtime.Serialization;
using SpeedyData.AutoQueries.Mappings.Attributes;
using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0000
{
    [Table("CopyOfPhoto")]
    public class PhotoVehicleMake : EntityBase
    {
        private byte[] m_picture;
        private int m_photoId;
        private string m_name;

        public PhotoVehicleMake()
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

        /// <summary>
        /// Links the image to a vehicle make; this is the one column Photo lacks.
        /// </summary>
        [Column]
        public int VehicleMakeId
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
                // String comparison here is by value, so setting an equal string keeps the
                // existing instance.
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
        /// Excluded from data-contract serialization; the setter's equality check compares array
        /// references, not contents.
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

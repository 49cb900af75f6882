/*
 * Maps the Photo table: one image with its pixel size, belonging to an album through AlbumId.
 */
using System;
using System.Runtime.Serialization;
using SpeedyData.AutoQueries.Mappings.Attributes;
using SpeedyMVP.Infrastructure.Models;

namespace DrPrescription.Domain.Models.dbV0001
{
    [Table("Photo")]
    public class Photo : EntityBase
    {
        [Column("PhotoId", IsPrimaryKey = true, IsAutoIncrement = true, ReturnValue = true)]
        public int PhotoId { get; set; }

        /// <summary>
        /// Links to Album.AlbumId; Album.Photos is the relationship seen from the album's side.
        /// </summary>
        [Column]
        public int AlbumId { get; set; }

        [Column]
        public string Name { get; set; }

        [Column]
        public int PixelWidth { get; set; }

        [Column]
        public int PixelHeight { get; set; }

        /// <summary>
        /// Stored as a column but skipped by data contract serialization, so serialized photos
        /// carry no image bytes.
        /// </summary>
        [Column]
        [IgnoreDataMember]
        public byte[] Picture { get; set; }

        protected override void Validate()
        {
            throw new NotImplementedException();
        }
    }
}

/*
 * Video entry with a bilingual title and description and a required link, validated by data
 * annotations when the form is posted and again by EF on save.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Data.SqlClient;
using System.ComponentModel;

namespace telvoFen.Models
{
    public class tbVideo
    {
        [Key]
        public int VideoID { get; set; }

        /// <summary>
        /// Titles are capped at 100 characters and descriptions at 1000; only the Vietnamese
        /// versions are required.
        /// </summary>
        [Required(ErrorMessage = "Vui lòng nhập tiêu đề cho video.")]
        [MaxLength(100, ErrorMessage = "Tiêu đề video quá dài. Vui lòng nhập lại trong 100 ký tự.")]
        [DisplayName("Tiêu đề:(VN)")]
        public string VideoTitleVN { get; set; }

        [MaxLength(100, ErrorMessage = "Tiêu đề video quá dài. Vui lòng nhập lại trong 100 ký tự.")]
        [DisplayName("Tiêu đề:(EN)")]
        public string VideoTitleEN { get; set; }

        [DisplayName("Nội dung chính:(VN)")]
        [MaxLength(1000, ErrorMessage = "Nội dung chính. Vui lòng nhập lại trong 1000 ký tự.")]
        [Required(ErrorMessage = "Vui lòng nhập tiêu đề cho video.")]
        public string VideoDescriptionVN { get; set; }

        [DisplayName("Nội dung chính:(EN)")]
        [MaxLength(1000, ErrorMessage = "Nội dung chính. Vui lòng nhập lại trong 1000 ký tự.")]
        public string VideoDescriptionEN { get; set; }

        [Required(ErrorMessage = "Vui lòng nhập URL cho video")]
        [Url]
        [DisplayName("Video URL:")]
        public string VideoURL { get; set; }

        /// <summary>
        /// Thumbnail and both dates carry no validation and may stay null.
        /// </summary>
        public string Thumbnail { get; set; }
        public DateTime? CreateDate { get; set; }
        public DateTime? UpdateDate { get; set; }
    }
}

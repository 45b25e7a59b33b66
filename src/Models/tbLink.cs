/*
 * Entity model for a named link. Annotations require the first name and the URL, cap all three
 * strings at 200 characters, and supply display labels and error text for validation.
 */
using System.Web;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;

namespace telvoFen.Models
{
    public class tbLink
    {
        [Key]
        public int ID { get; set; }
        [Required(ErrorMessage = "Vui lòng nhập tên liên kết")]
        [MaxLength(200, ErrorMessage = "Tên quá dài, vui lòng nhập trong 200 ký tự.")]
        [DisplayName("Tên liên kết (VN)")]
        public string NameVN { get; set; }
        /// <summary>
        /// This name has only a length cap, so leaving it null still passes validation.
        /// </summary>
        [DisplayName("Tên liên kết (EN)")]
        [MaxLength(200, ErrorMessage = "Tên quá dài, vui lòng nhập trong 200 ký tự.")]
        public string NameEN { get; set; }
        [Required(ErrorMessage = "Vui lòng nhập link liên kết")]
        [MaxLength(200, ErrorMessage = "Link quá dài, vui lòng nhập trong 200 ký tự.")]
        [DisplayName("URL")]
        public string Link { get; set; }
    }
}

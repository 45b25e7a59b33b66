/*
 * Company profile entity whose data annotations drive MVC form validation and, through Required
 * and MaxLength, EF column rules and save-time validation. Names, addresses and introductions come
 * in Vietnamese and English forms; the Vietnamese forms are required and the English ones
 * optional. Phone, fax and email are also required, and the labels and error messages are
 * Vietnamese display text.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Data.SqlClient;
using System.ComponentModel;


namespace telvoFen.Models
{
    public class tbCompany
    {
        /// <summary>
        /// With an int key, EF by default makes this a database-generated identity column.
        /// </summary>
        [Key]
        public int CompanyID { get; set; }

        [DisplayName("Tên công ty: (VN)")]
        [Required(ErrorMessage = "Vui lòng nhập tên công ty")]
        [MaxLength(200, ErrorMessage = "Tên công ty quá dài. Vui lòng chỉ nhập trong 200 ký tự.")]
        public string CompanyNameVN { get; set; }

        [DisplayName("Tên công ty: (EN)")]
        [MaxLength(200, ErrorMessage = "Tên công ty quá dài. Vui lòng chỉ nhập trong 200 ký tự.")]
        public string CompanyNameEN { get; set; }

        [MaxLength(200, ErrorMessage = "Địa chỉ quá dài. Vui lòng chỉ nhập trong 200 ký tự.")]
        [DisplayName("Địa chỉ: (VN)")]
        [Required(ErrorMessage = "Vui lòng nhập địa chỉ công ty")]
        public string AddressVN { get; set; }

        [MaxLength(200, ErrorMessage = "Địa chỉ quá dài. Vui lòng chỉ nhập trong 200 ký tự.")]
        [DisplayName("Địa chỉ: (EN)")]
        public string AddressEN { get; set; }

        [Required(ErrorMessage = "Vui lòng nhập số điện thoại.")]
        [DisplayName("Điện thoại:")]
        [MaxLength(20, ErrorMessage = "Số điện thoại quá dài. Vui lòng chỉ nhập trong 20 ký tự.")]
        public string Tel { get; set; }

        [Required(ErrorMessage = "Vui lòng nhập số fax.")]
        [MaxLength(20, ErrorMessage = "Fax quá dài. Vui lòng chỉ nhập trong 20 ký tự.")]
        [DisplayName("Fax:")]
        public string Fax { get; set; }

        /// <summary>
        /// EmailAddress checks only the format; MaxLength(100) and Required add the length and
        /// presence checks.
        /// </summary>
        [EmailAddress(ErrorMessage = "Địa chỉ email ko đúng định dạng.")]
        [MaxLength(100, ErrorMessage = "Địa chỉ email quá dài. Vui lòng chỉ nhập trong 100 ký tự.")]
        [DisplayName("Địa chỉ Email:")]
        [Required(ErrorMessage = "Vui lòng nhập địa chỉ email.")]
        public string Email { get; set; }

        /// <summary>
        /// Logo, Banner and Customer have no requirement and no length limit, so they may be null
        /// or of any length.
        /// </summary>
        [DisplayName("Logo:")]
        public string Logo { get; set; }

        [DisplayName("Banner:")]
        public string Banner { get; set; }

        [DisplayName("Khách hàng:")]
        public string Customer { get; set; }

        [Required(ErrorMessage = "Vui lòng nhập lời giới thiệu về công ty")]
        [DisplayName("Lời giới thiệu:(VN)")]
        public string IntroductionVN { get; set; }

        [DisplayName("Lời giới thiệu:(EN)")]
        public string IntroductionEN { get; set; }
        /// <summary>
        /// Not virtual, so EF cannot lazy-load it, and this class declares no foreign key for these
        /// feature events.
        /// </summary>
        public IEnumerable<tbFeatureEvent> Feature { get; set; }
    }
}

/*
 * Entity model for a product that belongs to a subcategory. SubID is the foreign key behind the
 * SubCategory navigation property. Annotations set labels and length caps for the paired text
 * fields. Only the group choice is enforced; every string may be null.
 */
using System.Web;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.ComponentModel;
using System;
using System.Web.Mvc;
using System.Web.UI.WebControls;
using DataAnnotationsExtensions;

namespace telvoFen.Models
{
    public class tbProduct
    {
        [Key]
        public int ProductID { get; set; }
        /// <summary>
        /// The range starting at 1 rejects the default 0 that an unselected int receives. Required
        /// alone cannot catch this, because an int is never null.
        /// </summary>
        [DisplayName("Nhóm sản phẩm:")]
        [Required(ErrorMessage = "Vui lòng chọn nhóm sản phẩm.")]
        [Range(1,Int32.MaxValue, ErrorMessage = "Vui lòng chọn nhóm sản phẩm.")]
        [ForeignKey("SubCategory")]
        public int SubID { get; set; }
        [DisplayName("Tên sản phẩm:(VN)")]
        [MaxLength(500, ErrorMessage = "Tên sản phẩm quá dài. Vui lòng nhập trong 500 ký tự.")]
        public string ProductNameVN { get; set; }
        [MaxLength(500, ErrorMessage = "Tên sản phẩm quá dài. Vui lòng nhập trong 500 ký tự.")]
        [DisplayName("Tên sản phẩm:(EN)")]
        public string ProductNameEN { get; set; }
        /// <summary>
        /// Caps differ by field: 200 here, 500 for names and 1000 for descriptions. MaxLength also
        /// sets column size when Entity Framework builds the schema.
        /// </summary>
        [DisplayName("Thông số kỹ thuật:(VN)")]
        [MaxLength(200, ErrorMessage = "Thông số kỹ thuật quá dài. Vui lòng nhập trong 200 ký tự.")]
        public string SpecificationVN { get; set; }
        [DisplayName("Thông số kỹ thuật:(EN)")]
        [MaxLength(200, ErrorMessage = "Thông số kỹ thuật quá dài. Vui lòng nhập trong 200 ký tự.")]
        public string SpecificationEN { get; set; }
        [DisplayName("Mô tả:(VN)")]
        [MaxLength(1000, ErrorMessage = "Mô tả quá dài. Vui lòng nhập trong 1000 ký tự.")]
        public string DescriptionVN { get; set; }
        [DisplayName("Mô tả:(EN)")]
        [MaxLength(1000, ErrorMessage = "Mô tả quá dài. Vui lòng nhập trong 1000 ký tự.")]
        public string DescriptionEN { get; set; }

        /// <summary>
        /// This image path has no length cap or requirement.
        /// </summary>
        [DisplayName("Hình ảnh cho sản phẩm:")]
        public string ProductUrl { get; set; }
        /// <summary>
        /// Both dates are nullable and nothing in this class sets them.
        /// </summary>
        public Nullable<DateTime> CreateDate { get; set; }
        public Nullable<DateTime> UpdateDate { get; set; }
        [DisplayName("Ngành phụ:")]
        public tbSubCategory SubCategory { get; set; }
    }
}

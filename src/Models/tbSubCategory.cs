/*
 * Sub-category entity: each row belongs to one main category through CatID and can hold many
 * products. The Vietnamese name and description are required, and the English ones are optional.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;
using System.Web;
using System.Data.SqlClient;
using System.ComponentModel;

namespace telvoFen.Models
{
    public class tbSubCategory
    {
        [Key]
        public int SubID { get; set; }

        /// <summary>
        /// Required cannot reject 0 on a non-nullable int, so Range(1, ...) makes a 0 id, such as
        /// an unchosen main group, fail with the same message. ForeignKey ties CatID to the
        /// Category navigation property.
        /// </summary>
        [DisplayName("Nhóm sản phẩm chính:")]
        [Required(ErrorMessage="Vui lòng chọn nhóm sản phẩm chính.")]
        [Range(1, int.MaxValue, ErrorMessage = "Vui lòng chọn nhóm sản phẩm chính.")]
        [ForeignKey("Category")]
        public int CatID { get; set; }

        [MaxLength(200, ErrorMessage = "Tên nhóm sản phẩm phụ quá dài. Vui lòng nhập trong 200 ký tự.")]
        [Required(ErrorMessage = "Vui lòng nhập tên nhóm sản phẩm phụ.")]
        [DisplayName("Tên nhóm sản phẩm phụ:(VN)")]
        public string SubNameVN { get; set; }

        [MaxLength(200, ErrorMessage = "Tên nhóm sản phẩm phụ quá dài. Vui lòng nhập trong 200 ký tự.")]
        [DisplayName("Tên nhóm sản phẩm phụ:(EN)")]
        public string SubNameEN { get; set; }

        [DisplayName("Mô tả:(VN)")]
        [Required(ErrorMessage = "Vui lòng nhập mô tả về nhóm sản phẩm phụ.")]
        public string SubDescriptionVN { get; set; }

        [DisplayName("Mô tả:(EN)")]
        public string SubDescriptionEN { get; set; }

        /// <summary>
        /// Nullable, so a row may have no dates, and this class sets neither of them.
        /// </summary>
        public DateTime? CreateDate { get; set; }
        public DateTime? UpdateDate { get; set; }

        /// <summary>
        /// Virtual navigation properties let EF lazy-load the products and the parent category.
        /// </summary>
        public virtual ICollection<tbProduct> Product { get; set; }

        [DisplayName("Ngành chính")]
        public virtual tbCategory Category { get; set; }
    }
}

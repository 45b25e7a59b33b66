/*
 * Defines the category entity. It has an integer key, a required Vietnamese name and an optional
 * English name, both capped at 200 characters with Vietnamese validation messages. It also holds
 * nullable create and update stamps and the subcategories that belong to it.
 */
namespace telvoFen.Models
{
    using System;
    using System.Collections.Generic;
    
using System.ComponentModel.DataAnnotations;
using System.ComponentModel;
    public class tbCategory
    {
        [Key]
        public int CatID { get; set; }
        [MaxLength(200, ErrorMessage = "Tên quá dài. Vui lòng nhập trong vòng 200 ký tự")]
        [DisplayName("Tên ngành chính: (VN)")]
        [Required(ErrorMessage = "Vui lòng nhập tên.")]
        public string CatNameVN { get; set; }
        [DisplayName("Tên ngành chính: (EN)")]
        [MaxLength(200, ErrorMessage = "Tên quá dài. Vui lòng nhập trong vòng 200 ký tự")]
        public string CatNameEN { get; set; }
        public Nullable<System.DateTime> CreateDate { get; set; }
        public Nullable<System.DateTime> UpdateDate { get; set; }
    
        /// <summary>
        /// Navigation to the child subcategories; being virtual lets Entity Framework override it
        /// for lazy loading when that is enabled.
        /// </summary>
        public virtual ICollection<tbSubCategory> SubCategory { get; set; }
    }
}

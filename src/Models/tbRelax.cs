/*
 * Describes a relax content record keyed by RelaxID with VN and EN title and body; only the VN
 * title and body are required.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace telvoFen.Models
{
    public class tbRelax
    {
        [Key]
        public int RelaxID { get; set; }
        [Required]
        public string RelaxTitleVN { get; set; }
        public string RelaxTitleEN { get; set; }
        [Required]
        public string RelaxContentVN { get; set; }
        public string RelaxContentEN { get; set; }
        public string RelaxImg { get; set; }
        /// <summary>
        /// Non-nullable, so an unset date holds DateTime.MinValue rather than null.
        /// </summary>
        public DateTime CreateDate { get; set; }
        public DateTime UpdateDate { get; set; }
    }
}

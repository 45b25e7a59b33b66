using System.ComponentModel.DataAnnotations;

namespace telvoFen.Models
{
    // One row of the database view vSubNavigation: a sub-category under its category, for the product menu.
    public class vSubNavigation
    {
        [Key]
        public int SubID { get; set; }
        public int CatID { get; set; }
        public string CatNameVN { get; set; }
        public string CatNameEN { get; set; }
        public string SubNameVN { get; set; }
        public string SubNameEN { get; set; }
    }
}

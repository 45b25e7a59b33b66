/*
 * Entity whose primary key is FeatureID, marked by the Key attribute.
 */
using System.ComponentModel.DataAnnotations;

namespace telvoFen.Models
{
    public class tbFeatureEvent
    {
        [Key]
        public int FeatureID { get; set; }
    }
}

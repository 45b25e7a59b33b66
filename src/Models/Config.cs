/*
 * Holds the public and English site switches as a plain model.
 */
namespace telvoFen.Models
{
    public class Config
    {
        public bool Public { get; set; }
        public bool English { get; set; }
    }
}
